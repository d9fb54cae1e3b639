/*
 * Static switch over Unity's Debug output: each level prints only after SetPrintLogTypes turns its
 * flag on, since every flag starts false.
 */
using UnityEngine;
using System;

public class Log:MonoBehaviour
{

	//是否打印日志，打包发布时设为false
	static bool isShownDebug=false;
	static bool isShownWarning=false;
	static bool isShowError=false;
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);//设置这个对象不被销毁
	}

	public static void SetPrintLogTypes(PrintLogLevel type){
		// Each level is tested as a bit of the flags value, so one combined value can enable
		// several levels.
		isShownDebug = ((type & PrintLogLevel.Debug) == PrintLogLevel.Debug);
		isShownWarning = ((type & PrintLogLevel.Warining) == PrintLogLevel.Warining);
		isShowError = ((type & PrintLogLevel.Error) == PrintLogLevel.Error);
	}
	public static void d(string message)
	{
		if (isShownDebug) {
			Debug.Log (message);
		}
	}

	public static void e(string message)
	{
		if (isShowError) {
			Debug.LogError (message);
		}
	}

	public static void w(string message)
	{
		if (isShownWarning) {
			Debug.LogWarning (message);
		}
	}

	public static void e(Exception e)
	{
		if(isShowError){
			if (e != null) {
				// Only the stack trace is written, not the exception message.
				Debug.LogError (e.StackTrace);
			}
		}
	}
}
