 /*
  * Turns a single-finger swipe into a direction code polled once per call: 1 left, -1 right, 2 up,
  * -2 down, 0 none. The first sample stores the start point, and a later one past length along the
  * dominant axis reports once. touchActive starts false and is set only on a call with no touches,
  * so further reports wait until all fingers lift; two or more fingers return 0.
  */
 using UnityEngine;
 using System.Collections;
 
 public class Scroll : MonoBehaviour {
     private Vector2 touchStart;
	 private float angleValue = 0.7f;
     private bool touchActive = false;
     private float length = 15f;
     private int touchCount = 0;
	 private Touch touch;
	 private float dot = 0;
	 private Vector2 touchPos;

	public int GetScrollResult()
	{
		touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			touchStart = Vector2.zero;
			touchActive = true;
			return 0;
		}
		
		if (touchCount == 1)
		{
			if(touchActive)
			{
				touch = Input.GetTouch(0);
				// A zero start means none is stored yet. dot is the cosine to up; example: a move
				// of (20,5) gives about 0.24, inside ±0.7, so horizontal, and 20≥15 returns -1.
				if(touchStart!=Vector2.zero){
					touchPos = touch.position;
					//计算滑动夹角
					dot = Vector2.Dot(Vector3.up, (touchPos - touchStart).normalized);
					//水平滑动
					if (dot > -angleValue && dot < angleValue) {
						//左
						if (touchStart.x - touchPos.x >= length) {
							touchActive = false;
							return 1;
						}
						//右
						if (touchPos.x - touchStart.x >= length) {
							touchActive = false;
							return -1;
						}
						
						//垂直滑动
					} else if (dot <= -angleValue) { //下
						if (touchStart.y - touchPos.y >= length) {
							touchActive = false;
							return -2;
						}
					} else if (dot > angleValue) { //上
						if (touchPos.y - touchStart.y >= length) {
							touchActive = false;
							return 2;
						}
					}
				}else{
					touchStart = touch.position;
				}
			}
		}
		
		return 0;
	}
	 

	/// <summary>
	/// Pauses reporting for 0.2 seconds, then restarts from the last stored touch.
	/// </summary>
	IEnumerator doSlide()
	{
		touchActive = false;
		yield return new WaitForSeconds(0.2f);
		touchStart = touch.position;
		touchActive = true;
	}
}
