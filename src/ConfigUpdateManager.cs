/*
 * Keeps downloadable config files (XML, images, prefabs) in step with a server-side list.
 * Initialize reads the app id and config version, loads the saved list and the built-in one, and,
 * when the saved copy is behind or incomplete, starts loadNewConfig, which merges the server list
 * into the saved one and hands each item to compare. Every item carries three counters: version
 * (from the server), downloadVer (written to a temporary file) and localVer (moved into place and
 * reloaded). An item is only moved and reloaded once every member of its group is downloaded, and
 * the saved list is rewritten after each counter change.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class ConfigUpdateManager : MonoBehaviour
{
	//重新读取 config
	private const string KEY_CONFIG_VERSION = "_c_v_k_";
	/// <summary>
	/// Prefix joined with a tag to build the stored preference key.
	/// </summary>
	private const string KEY_VERSION = "_key_v_";
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one reachable here.
	/// </summary>
	public static ConfigUpdateManager instance;
	//上次的本地资源config信息（先读取，怎么读去文件资料）
	private UpdateInfo mLastUpdateInfo;
	/// <summary>
	/// Initialize appends the server config version, e.g. "updateConfig" with version 7 becomes
	/// "updateConfig7"; the saved list, the built-in list and the server download all use this
	/// name.
	/// </summary>
	public string defaultFileName = "updateConfig";
	//工程中自带的配置文件(不会被修改更新)
	private Dictionary<string, UpdateItem> mDefaultItemsMap = new Dictionary<string, UpdateItem>();
	//服务器最新版本的资源配置表（怎么读去文件资料）
	private Dictionary<int, UpdateItem> mUpdateItems = new Dictionary<int, UpdateItem> ();
	//组合资源（哪些文件必须在一起）
	private Dictionary<int, UpdeteGroup> mGroups = new Dictionary<int, UpdeteGroup> ();
	//服务器上的资源ip
	private static string UPDATE_FIEL_URL_ROOT = "http://center.example/u3d/";  
	//config 当前本地版本
	private int curVer = 0;
	//服务器config版本
	private int newVer = 0;
	/// <summary>
	/// DontDestroyOnLoad keeps this object, and any download coroutines it is running, alive across
	/// scene loads.
	/// </summary>
	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start ()
	{

	}

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize ()
	{
		// Must run before loadNewConfig builds its URL from the root.
		UPDATE_FIEL_URL_ROOT = UPDATE_FIEL_URL_ROOT +  GameDataManager.getVali(G_DataType.GAME_APP_ID) + "/";
		Log.d ("ConfigUpdateManager Initialize");
		// A server version of 0 or less turns the server check at the end of Initialize off.
		newVer = GameDataManager.getVali(G_DataType.CONFIG_VERSION);
		defaultFileName = defaultFileName + newVer;
		
		// Reads the previously saved list into mLastUpdateInfo; the returned flag is only logged.
		bool _isNewVerResDirty = FileUtil.loadConfig<UpdateInfo> (defaultFileName, out mLastUpdateInfo, null, false);

		Log.d (defaultFileName + " new config load result: _isNewVerResDirty_" + _isNewVerResDirty);

		try {
			if (mLastUpdateInfo != null) {
				curVer = mLastUpdateInfo.version;
			} else {
				curVer = 0;
			}
			//1.先读取默认config
			loadDefaultConfig();
			// Example: saved version 5 and server version 6 make checkLocalFileIsNew return false,
			// so the download starts; saved version 6 with every file installed skips it.
			if (newVer > 0 && !checkLocalFileIsNew()) {
				StartCoroutine (loadNewConfig ());
			} 
		} catch (Exception e) {
			Log.e (e);
		}
	}

	/// <summary>
	/// Checks if is new the local file.
	/// </summary>
	/// <returns><c>true</c>, if local file is newer, <c>false</c> otherwise.</returns>
	private bool checkLocalFileIsNew() {
		// True only for a non-empty saved list with curVer at least newVer whose items all have
		// localVer equal to version and an existing final file. The loop does not stop at the
		// first failure, so every stale item gets its counters reset to 0 and is downloaded again
		// later.
		bool result = false;
		//curVer >= newVer是新的，而准备检查的时候如果没有服务器资源文件，会导致资源错误
		if (mLastUpdateInfo != null && mLastUpdateInfo.items != null && mLastUpdateInfo.items.Count > 0 && curVer >= newVer) {
			result = true;
			int newConfigCount = mLastUpdateInfo.items.Count;
			for (int i = 0; i < newConfigCount; i++) {
				UpdateItem newItem = mLastUpdateInfo.items[i];
				string dstFileName = PathConfig.getFilePath(newItem.type, newItem.fileName, true);
				if (newItem.version != newItem.localVer || !File.Exists(dstFileName)) {
					newItem.downloadVer = newItem.localVer = 0;
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Loads the new config.
	/// </summary>
	private IEnumerator loadNewConfig() {
		// Set only on a network error, which keeps compare from running.
		bool isError = false;

		// With a current, non-empty saved list the server is not asked again; the saved items
		// reset by checkLocalFileIsNew go straight to compare.
		if (mLastUpdateInfo == null || mLastUpdateInfo.items == null || mLastUpdateInfo.items.Count <= 0 || curVer != newVer) {
			UpdateInfo updateInfo = new UpdateInfo ();

			WWW www = new WWW (UPDATE_FIEL_URL_ROOT + defaultFileName + ".xml");

			yield return (www);

			if (string.IsNullOrEmpty (www.error)) {
				LTool.OpenSerializedInfoByContent<UpdateInfo> (www.text, out updateInfo);
				if (updateInfo != null && updateInfo.items != null && updateInfo.items.Count > 0) {
					if (mLastUpdateInfo == null) {
						mLastUpdateInfo = new UpdateInfo ();
						mLastUpdateInfo.version = 0;
						mLastUpdateInfo.version = updateInfo.version;
					}
					// Groups are always taken from the server list.
					mLastUpdateInfo.groups = updateInfo.groups;
					
					// Both maps are keyed by file name, so a duplicate name makes Add throw and
					// ends the coroutine.
					Dictionary<string, UpdateItem> lastItemsParseMap = new Dictionary<string, UpdateItem> ();
					Dictionary<string, UpdateItem> allItemsMap = new Dictionary<string, UpdateItem> ();
					if (mLastUpdateInfo.items != null) {
						int lastItemCount = mLastUpdateInfo.items.Count;
						for (int i = 0; i < lastItemCount; i++) {
							UpdateItem item = mLastUpdateInfo.items [i];
							lastItemsParseMap.Add (item.fileName, item);
						}
					} else {
						mLastUpdateInfo.items = new List<UpdateItem> ();
					}
					
					int itemsCount = updateInfo.items.Count;
					for (int i = 0; i < itemsCount; i++) {
						UpdateItem updateItem = updateInfo.items [i];
						// Names that are rooted or contain a ".." segment are logged and left out
						// of the merge.
						if (!isRelativeFileName (updateItem.fileName)) {
							Log.e ("invalid config file name == " + updateItem.fileName);
							continue;
						}
						allItemsMap.Add (updateItem.fileName, updateItem);
					}
					
					IEnumerator<string> ite = allItemsMap.Keys.GetEnumerator ();
					if (ite != null) {
						while (ite.MoveNext()) {
							string key = ite.Current;
							UpdateItem rItem = allItemsMap [key];
							// A known file only takes the server version and keeps its own
							// localVer and downloadVer, so compare sees the mismatch; a new file
							// is appended with localVer 0. Files absent from the server list stay
							// in the saved list.
							if (lastItemsParseMap.ContainsKey (key)) {
								UpdateItem lItem = lastItemsParseMap [key];
								lItem.version = rItem.version;
							} else {
								rItem.localVer = 0;
								mLastUpdateInfo.items.Add (rItem);
							}
						}
					}
				}
			} else {
				Log.e ("check update list error == " + www.error);
				isError = true;
			}
		}
		
		if (!isError && mLastUpdateInfo != null && mLastUpdateInfo.items != null && mLastUpdateInfo.items.Count > 0) {
			int itemsCount = mLastUpdateInfo.items.Count;
			// The id map is rebuilt from scratch; item and group ids must match, because
			// CheckUpdateResult looks group members up here.
			mUpdateItems.Clear ();
			for (int i = 0; i < itemsCount; i++) {
				UpdateItem updateItem = mLastUpdateInfo.items [i];
				updateItem.Init();
				mUpdateItems.Add (updateItem.id, updateItem);
			}

			if (mLastUpdateInfo.groups != null && mLastUpdateInfo.groups.Count > 0) {
				int gCount = mLastUpdateInfo.groups.Count;
				for (int i=0; i<gCount; i++) {
					UpdeteGroup group = mLastUpdateInfo.groups[i];
					// A later group with the same id replaces an earlier one.
					if (!mGroups.ContainsKey(group.groupId)) {
						mGroups.Add(group.groupId, null);
					}
					mGroups[group.groupId] = group;
				}
			}

			compare ();
		}
	}
	
	/// <summary>
	/// Example: "xml/a.xml" passes, while "../a.xml", "a\\..\\b" and null fail.
	/// </summary>
	private static bool isRelativeFileName(string fileName) {
		if (fileName == null || Path.IsPathRooted (fileName)) {
			return false;
		}
		foreach (string part in fileName.Split ('/', '\\')) {
			if (part == "..") {
				return false;
			}
		}
		return true;
	}

	private void loadDefaultConfig() {
		UpdateInfo defaultInfo = new UpdateInfo ();

		FileUtil.loadConfig<UpdateInfo> (defaultFileName, out defaultInfo, null, true);
		
		Log.d ("on new old load result: " + (defaultInfo != null ? defaultInfo.version.ToString() : "null"));

		//工程中的基础配置文件
		if (defaultInfo != null && defaultInfo.items != null && defaultInfo.items.Count > 0) {
			int defaultItemCount = defaultInfo.items.Count;
			for (int i=0; i<defaultItemCount; i++) {
				UpdateItem item = defaultInfo.items[i];
				// Keyed by file name; a duplicate name makes Add throw.
				mDefaultItemsMap.Add(item.fileName, item);
			}
		}
	}

	/// <summary>
	/// Compare this instance.
	/// </summary>
	private void compare() {
		try {
			if (mLastUpdateInfo != null && mLastUpdateInfo.items != null && mLastUpdateInfo.items.Count > 0) {
				int count = mLastUpdateInfo.items.Count;
				for (int i = 0; i < count; i++) {
					UpdateItem item = mLastUpdateInfo.items[i];
					//1.如果是默认的那么检查版本
					if (mDefaultItemsMap.ContainsKey (item.fileName)) {
						UpdateItem defaultItem = mDefaultItemsMap [item.fileName];
						if (defaultItem != null) {
							if (defaultItem.version == item.version) {
								deleteFile (item);
								continue;
							}
						}
					} else {
						if (item.localVer < 0) {
							deleteFile (item);
							continue;
						}
					}
					
					// Example: version 3, localVer 2 and downloadVer 3 mean the file is already in
					// the temporary area, so it only needs installing; downloadVer 2 would start a
					// download.
					if (item.version != item.localVer) {
						//2.如果有下载过了但是没放到资源区
						if (item.downloadVer == item.version) {
							CheckUpdateResult (item);
							Log.d ("config has already download but not copy : " + item.fileName + " __" + item.version + "__" + item.localVer);
						} else {
							Log.d ("update config : " + item.fileName + " __" + item.version + "__" + item.localVer);
							StartCoroutine (updateConfig (item));
						}
					} else {
						//如果版本相同，文件不存在则重新下载
						bool exists = isExternalFileExist (item);
						if (!exists) {
							Log.d("file not exist and download it");
							item.localVer = 0;
							StartCoroutine (updateConfig (item));
						}
					}
				}
			}
			
			// Written once the loop has only started the downloads, not after they finish.
			saveVersion(newVer, KEY_CONFIG_VERSION);
		} catch(System.Exception error) {
			Log.d("error:" + error.StackTrace);
		}
	}

	/// <summary>
	/// Deletes the file.
	/// </summary>
	/// <param name="item">Item.</param>
	private void deleteFile(UpdateItem item) {
		// Removes both the temporary and the final copy.
		string path = getUpdateFileRootPath(item.type, item.fileName, true, true);
		if (File.Exists (path)) {
			File.Delete(path);
			Log.d("delete update temp config file " + item.fileName);
		}

		path = getUpdateFileRootPath(item.type, item.fileName, true, false);
		if (File.Exists (path)) {
			File.Delete(path);
			Log.d("delete update config file " + item.fileName);
		}
}
	 
	/// <summary>
	/// Isexternals the file exist.
	/// </summary>
	/// <returns><c>true</c>, if external file exist was ised, <c>false</c> otherwise.</returns>
	/// <param name="item">Item.</param>
	private bool isExternalFileExist(UpdateItem item) {
		if (item == null) {
			return false;
		}

		String absPath = "";
		// Types other than these three leave the path empty, and File.Exists on an empty string is
		// false, so such items count as missing.
		switch (item.type) {
		case ConfigType.IMAGE:
			{
				absPath = getUpdateFileRootPath (item.type, item.fileName, true, false);
				break;
			}
		case ConfigType.XML:
		case ConfigType.PREFAB:
			{
				absPath = getUpdateFileRootPath (item.type, item.fileName, true, false);
				break;
			} 
		}
		return File.Exists(absPath);
	}
	
	/// <summary>
	/// Updates the config.
	/// </summary>
	private IEnumerator updateConfig(UpdateItem item) {
		Log.d("更新配置==" + item.fileName );
		WWW www = new WWW (item.url);
		
		yield return (www);
		if (string.IsNullOrEmpty (www.error) && www != null && www.text != null) {
			try {
				string absPath = "";
				// Makes sure the type's directory exists and clears old copies before writing the
				// temporary file.
				string dirPath = PathConfig.getDirPath(item.type);
				FileUtil.makesureFileExist(dirPath);

				deleteFile(item);
				
				switch (item.type) {
				case ConfigType.IMAGE:
				{
					try {
						absPath = getUpdateFileRootPath(item.type, item.fileName, true, true);
						
						FileUtil.makesureFileExist(absPath, false);
						// Images are written as PNG re-encoded from the texture decoded from the
						// download.
						Texture2D texture = www.texture;
						byte[] bytes = texture.EncodeToPNG();
						File.WriteAllBytes(absPath, bytes);
					}catch(System.Exception error) {
						Log.d("download img erro : " + error.Message);
						throw;
					}
					break;
				}
				case ConfigType.XML:
				{
					absPath = getUpdateFileRootPath(item.type, item.fileName, true, true);
					FileUtil.makesureFileExist(absPath, false);
					FileUtil.writeToFile(www.bytes, absPath);
					break;
				}
				case ConfigType.PREFAB:
				{
					try {
						absPath = getUpdateFileRootPath(item.type, item.fileName, true, true);
						FileUtil.makesureFileExist(absPath, false);
						
						byte[] data = www.bytes;
						File.WriteAllBytes(absPath, data);
					}catch (System.Exception error) {
						Log.d("download assetbounds erro : " + error.Message);
						throw;
					}
					break;
				}
				}

				// Recording downloadVer and saving before installing lets a later run skip the
				// download and go straight to CheckUpdateResult.
				item.downloadVer = item.version;
				FileUtil.writeConfigToFile<UpdateInfo>(defaultFileName, mLastUpdateInfo, true);
				CheckUpdateResult (item);
			} catch (System.Exception e) {
				// On a failed write downloadVer is not advanced, so the next compare downloads
				// again.
				Log.d ("UPDATE ERROR : " + e.StackTrace + "__"  + item.url);
			} finally {
			}
		} else {
			Log.d("download error " +www.error + "___" + item.url);
		}
	}

	//判断该文件更新完成
	private void CheckUpdateResult(UpdateItem item)
	{
		// A group counts as complete only when every member's downloadVer equals its version; the
		// scan of a group stops at its first unfinished member.
		IEnumerator<int> ite = mGroups.Keys.GetEnumerator ();
		UpdeteGroup group;
		UpdateItem groupItem;
		List<int> updated = new List<int> ();

		// Set when the item is met while scanning a group's members.
		bool hasTheFile = false; //组里是否存在处理的文件
		int count = 0;

		while (ite.MoveNext ()) {
			 group = mGroups [ite.Current];
			if (group != null && group.groupIds != null) {
				count = group.groupIds.Count; 
				int index = 0;
				while (index < count) {
					groupItem = mUpdateItems [group.groupIds [index]];
					if (groupItem.id == item.id) {
						hasTheFile = true;
					}
					if (groupItem.downloadVer == groupItem.version) {
						Log.e ("该文件已经更新 -- " + groupItem.fileName);
						index ++;
					} else {
						Log.e ("有关联文件没有下载完成 -- " + groupItem.fileName);
						break;
					}
				}
				if (index >= count) {
					updated.Add (ite.Current);
				}
			}
		}

		count = updated.Count;
		for (int i =0; i< count; i ++) {
			group = mGroups[updated[i]];
			int itemCount = group.groupIds.Count;
			for (int j =0; j < itemCount; j++) {
				groupItem = mUpdateItems [group.groupIds [j]];
				// Installs every member of each complete group; TryReloadConfig skips members that
				// are already installed.
				TryReloadConfig(groupItem);
			}
		}

		// An item not met in any group is installed on its own.
		if (!hasTheFile) {
			TryReloadConfig(item);
		}
	}

	private void TryReloadConfig(UpdateItem item) {
		// Example: version 4, downloadVer 4 and localVer 3 install the file; a second call does
		// nothing because localVer is now 4.
		if (item.version != item.localVer && item.version == item.downloadVer) {
			item.localVer = item.version;
			FileUtil.writeConfigToFile<UpdateInfo>(defaultFileName, mLastUpdateInfo, true);
			//写入成功后Record config and do reload
			Log.e("文件更新完成--" + item.fileName);
			ReloadFile(item);
		}
	}

	/// <summary>
	/// Moves the temporary file to its final path, then reloads it. On any failure both counters go
	/// back to 0 and are saved, so the next compare downloads the file again.
	/// </summary>
	private void ReloadFile(UpdateItem item) {
		try {
			string tmpPath = PathConfig.getTmpFilePath(item.type, item.fileName);
			string savePath = PathConfig.getFilePath(item.type, item.fileName, true);
			
			FileUtil.MoveFile(tmpPath, savePath);
			
			FileUtil.ReloadConfig(item.fileName);
		}catch {
			Log.e(item.fileName + "  ReloadFile Error : ");
			item.downloadVer = item.localVer = 0;
			FileUtil.writeConfigToFile<UpdateInfo>(defaultFileName, mLastUpdateInfo, true);
		}
	}

	private void saveVersion(int version, string tag) {
		// Key and value both pass through MD5Code.Encode; getCurVersion reverses this with Decode.
		PlayerUtils.Save(MD5Code.Encode(KEY_VERSION + tag), MD5Code.Encode(version + ""));
	}

	private int getCurVersion(string tag)
	{
		int ret = 0;
		// A missing key falls back to the encoded "0", and a failed parse leaves 0.
		int.TryParse(MD5Code.Decode(PlayerUtils.GetString(MD5Code.Encode(KEY_VERSION + tag), MD5Code.Encode("0"))), out ret);
		return ret;
	}

	/// <summary>
	/// Gets the update file root path.
	/// root/type/filename[.extension]
	/// </summary>
	/// <returns>The update file root path.</returns>
	public string getUpdateFileRootPath(ConfigType type, string fileName,  bool external, bool isTmp) {
		if (isTmp) {
			return PathConfig.getTmpFilePath(type, fileName);
		} else {
		    return PathConfig.getFilePath(type, fileName, external);
		}
	}



	/// <summary>
	/// Writes a sample list named "updateConfigV": version 1, group 1 holding id 1, group 2 holding
	/// ids 1 and 2, and two blank items.
	/// </summary>
	public static void CreateDefaultConfig()
	{
		UpdateInfo info = new UpdateInfo();
		info.version = 1;
		info.groups = new List<UpdeteGroup>();
		UpdeteGroup group;
		group = new UpdeteGroup();
		group.groupId = 1;
		group.groupIds.Add(1);
		info.groups.Add(group);

		group = new UpdeteGroup();
		group.groupId = 2;
		group.groupIds.Add(1);
		group.groupIds.Add(2);
		info.groups.Add(group);

		info.items = new List<UpdateItem>();
		info.items.Add(new UpdateItem());
		info.items.Add(new UpdateItem());

		FileUtil.writeConfigToFile<UpdateInfo>("updateConfigV", info);
	}
	
}
