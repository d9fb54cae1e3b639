 using UnityEngine;
 using System.Collections;
 
 public class Scroll : MonoBehaviour {
     private Vector2 mouse;
	 /// <summary>
	 /// Dot limit: within about 45 degrees of vertical counts as up or down.
	 /// </summary>
	 private float angleValue = 0.7f;
     private bool touchActive = false;
     private float length = 15f;
     private int touchCount = 0;
	 private Touch touch;
	 private float point = 0;
	 private Vector2 v;

	/// <summary>
	/// Returns 1 left, -1 right, -2 down, 2 up, else 0; one swipe per touch until release.
	/// </summary>
	public int GetScrollResult()
	{
		touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			mouse = Vector2.zero;
			touchActive = true;
			return 0;
		}
		
		if (touchCount == 1)
		{
			if(touchActive)
			{
				touch = Input.GetTouch(0);
				// First frame of a touch records the start; later frames judge the swipe.
				if(mouse!=Vector2.zero){
					v = touch.position;
					//计算滑动夹角
					point = Vector2.Dot(Vector3.up, (v - mouse).normalized);
					//水平滑动
					if (point > -angleValue && point < angleValue) {
						//左
						if (mouse.x - v.x >= length) {
							touchActive = false;
							return 1;
						}
						//右
						if (v.x - mouse.x >= length) {
							touchActive = false;
							return -1;
						}
						
						//垂直滑动
					} else if (point <= -angleValue) { //下
						if (mouse.y - v.y >= length) {
							touchActive = false;
							return -2;
						}
					} else if (point > angleValue) { //上
						if (v.y - mouse.y >= length) {
							touchActive = false;
							return 2;
						}
					}
				}else{
					mouse = touch.position;
				}
			}
		}
		
		return 0;
	}
	 

	IEnumerator doSlide()
	{
		touchActive = false;
		yield return new WaitForSeconds(0.2f);
		mouse = touch.position;
		touchActive = true;
	}
}
