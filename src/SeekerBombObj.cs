/*
 * Projectile that hovers four units above its caster for stayTime, then homes on the receiver and
 * triggers CharacterManager's hit handling once within speed units. With no receiver it flies
 * forward and destroys itself after 5 seconds; setBuffInfo with null destroys it after 3 seconds.
 * On destroy it clears the manager's NPC bomb flag unless the caster is the player.
 */
using UnityEngine;
using System.Collections;

public class SeekerBombObj : MonoBehaviour {

	Transform mTrans ;
	public BuffPropInfo info ;
	public float speed = 3f ;
	public float stayTime = 2f ;
	bool isStart = false ;
	float autoDetroyTime = 0f ;
	// Use this for initialization
	void Start () {
		mTrans = transform;
	}

	void OnDestroy()
	{
		if(info!=null)
		{
			if((info.buffCatser==null || !info.buffCatser.IsPlayer())
			   && CharacterManager.Instance!=null)
			   CharacterManager.Instance.isNpcSeekerBomb = false ;
			
			info = null ;
		}
		isStart = false ;
	}
	
	public void setBuffInfo(BuffPropInfo _info)
	{
		info = _info ;
		if(info==null)
		{
			Destroy(gameObject,3f) ;
        }else{
			if(stayTime>0f)
				StartCoroutine("doShowStay") ;
			else
				isStart = true ;
		}
	}
	
	IEnumerator doShowStay()
	{
		yield return new WaitForSeconds(stayTime) ;
		isStart = true ;
	}
	
    void Update()
	{
		if(!isStart && info!=null && info.buffCatser != null)
			mTrans.position = info.buffCatser.trans.position + info.buffCatser.trans.up*4f ;
			
		if(!isStart) return ;
		
		if(info==null || info.buffReciever==null){
			mTrans.Translate(mTrans.forward*speed*Time.deltaTime*50,Space.World) ;
			autoDetroyTime += Time.deltaTime ;
			if(autoDetroyTime >= 5f)
				Destroy(gameObject) ;
		}else{
			mTrans.LookAt(info.buffReciever.trans) ;
			// The step is about 150*deltaTime world units toward the receiver; at 60 fps and
			// distance 10, t=0.25, moving 2.5.
			mTrans.position = Vector3.Lerp(mTrans.position,info.buffReciever.trans.position,150f*Time.deltaTime/Vector3.Distance(mTrans.position,info.buffReciever.trans.position)) ;
			float dis = Vector3.Distance(info.buffReciever.trans.position,mTrans.position) ;
			if(dis <= speed){ hitTarget() ; }
		}
	}
	
	void hitTarget()
	{
		isStart = false ;
		if(info.buffReciever!=null){
			CharacterManager.Instance.seekerBombHitCharacter( info );
		}
		Destroy(gameObject) ;
	}
}
