// Stand-in for the ad service that the "ADS" object holds (not the real one): RewardShow shows no video and
// stands for a rewarded video watched to its end: it raises "Revive" to y 1, which CameraMovement reads as the revive.
using UnityEngine;

public class RewardedAd : MonoBehaviour
{
	public void RewardShow()
	{
		Transform revive = GameObject.Find("Revive").transform;
		Vector3 pos = revive.position;
		pos.y = 1;
		revive.position = pos;
	}
}
