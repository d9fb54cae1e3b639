/*
 * Scatters pickups holding call-credit amounts in rows of three lanes ahead of the player, and
 * keeps the shared credit total in step with them. The coroutine places one row per interval and
 * hands each amount to CreateATelephoneFare, which adds it to the total and tracks the pickup.
 * Update later drops tracked pickups that fall behind the player and subtracts their amounts
 * again. ClearFareEvt removes pickups from tracking through the callback given to each pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerTelephoneFare : MonoBehaviour {

    /// <summary>
    /// 话费散落的起始位置距离玩家的距离
    /// </summary>
    public float startDistance;
    /// <summary>
    /// 话费的散落距离（每条路随机散落的距离限定）
    /// </summary>
    public float rowDistance;
    /// <summary>
    /// 话费掉落高度
    /// </summary>
    public float height;

    public float fallTime;
    /// <summary>
    /// 话费之间的生成时间间隔
    /// </summary>
    public float timeInterval;


    /// <summary>
    /// Pickups whose amount is counted in the total but not yet taken back.
    /// </summary>
    private List<PickupSpawn> telephoneFareList = new List<PickupSpawn>();

    /// <summary>
    /// One flag per row of three, so the drop sound plays once per row.
    /// </summary>
    private bool[] isSoundPlayed;

	private void Update () {
		for (int i = 0; i < telephoneFareList.Count; i++) {
            // A negative dot product along forward means the pickup is more than 20 units behind
            // the player.
            if (Vector3.Dot(PlayerControl.Instance.trans.forward, telephoneFareList[i].transform.position - PlayerControl.Instance.trans.position) < -20) {
                if (GroundManager.instance.telephoneFare != null) {
                    // The amount is stored encoded, so it is decoded before being subtracted.
                    GroundManager.instance.telephoneFare.AddTelephoneFare(-int.Parse(MD5Code.Decode(telephoneFareList[i].money)));
                    SpawnManager.Instance.PutbackSpawnObject(telephoneFareList[i].gameObject, null);
                }
                telephoneFareList.RemoveAt(i);
                // Step back so the element shifted into slot i after RemoveAt is not skipped.
                i--;
            }
		}
	}

    void OnDisable() {
        ClearAll();
    }

    /// <summary>
    /// 生成所有话费
    /// </summary>
    public void CreateAllTelephoneFare(int[] moneys) {
        StartCoroutine("CreateAllTelephoneFareCoroutine", moneys);
    }

    IEnumerator CreateAllTelephoneFareCoroutine(int[] moneys) {
        Transform playerTransform = PlayerControl.Instance.trans;

        // Row count rounded up: 7 amounts give 6/3+1 = 3 rows.
        isSoundPlayed = new bool[(moneys.Length - 1) / 3 + 1];

        Vector3 moveDirection = PlayerControl.Instance.running.groundMoveDirection;
        Vector3 playerPosition = PlayerControl.Instance.transform.position;
        Vector3 start = PlayerControl.Instance.running.groundTrackInfo.start;
        // Projects the player onto the track line through start, then moves startDistance ahead.
        Vector3 firstRowPosition = start + moveDirection * Vector3.Dot(playerPosition - start, moveDirection) + playerTransform.forward * startDistance;

        for (int i = 0; i < moneys.Length; i++) {
            // Waits before every row except the first.
            if (i > 0 && i % 3 == 0) {
                yield return new WaitForSeconds(timeInterval);
            }
            // Index 0, 1 and 2 within a row map to the left lane, centre and right lane.
            switch (i % 3) {
                case 0:
                    firstRowPosition += playerTransform.forward * (i / 3 * rowDistance);
                    CreateATelephoneFare(firstRowPosition - playerTransform.right * PlayerControl.Instance.roadWidth, moneys[i],i);
                    break;
                case 1:
                    CreateATelephoneFare(firstRowPosition, moneys[i], i);
                    break;
                case 2:
                    CreateATelephoneFare(firstRowPosition + playerTransform.right * PlayerControl.Instance.roadWidth, moneys[i], i);
                    break;
            }
        }
    }

    public void ClearAll() {
        telephoneFareList.Clear();
        StopCoroutine("CreateAllTelephoneFareCoroutine");
    }

    /// <summary>
    /// 创建一个话费，将该话费加入到列表中，信息管理
    /// </summary>
    void CreateATelephoneFare(Vector3 position, int money, int index) {
        RaycastHit hit ;
        // Casts down from 10 units above to find the Ground layer; if nothing is hit, the amount
        // is neither spawned nor counted.
        if (Physics.Raycast(position + Vector3.up*10, Vector3.down, out hit, 50, 1 << LayerMask.NameToLayer("Ground"))) {
            GameObject telephoneFareObj = SpawnManager.Instance.GetSpawnObjectInEdit(SpawnType.收集物, 9, 0);
            telephoneFareObj.transform.parent = SpawnManager.Instance.musicItem.transform;
            telephoneFareObj.transform.position = hit.point + Vector3.up * (1 + height);
            PickupSpawn pickupSpawn = telephoneFareObj.GetComponent<PickupSpawn>();
            pickupSpawn.Init(true, ClearFareEvt);
            pickupSpawn.money = MD5Code.Encode(money + "");
            // From h = ½at², the acceleration is 2h/t²: height 4 with fallTime 1 gives 8.
            pickupSpawn.SetFallAttribute(0, 2 * height / Mathf.Pow(fallTime, 2), height);
            telephoneFareList.Add(pickupSpawn);
            GroundManager.instance.telephoneFare.AddTelephoneFare(money);
            if (!isSoundPlayed[index / 3]) {
                isSoundPlayed[index / 3] = true;
                MusicManager.instance.PlayDropCalls();
            }
        }
    }

    private void ClearFareEvt(PickupSpawn pickupSpawn) {
        telephoneFareList.Remove(pickupSpawn);
    }

    public delegate void ClearTelephoneFare(PickupSpawn pickupSpawn);
}
