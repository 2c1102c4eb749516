using UnityEngine;

/**
 * It handles the Ads Display logic. For time being, this implementation is pretty simple where it just
 * decides whether to display the ads or not based on time intervals. this should be extended for adding 
 * additional ads display criteria such as player level, battle amount etc
 */
public class AdsHandler : MonoBehaviour {

	private float mfPrevAdsShownTime;
	public float _fAdsDisplayInterval;

	/**
	 *  This function determines if the ads can be displayed based on their configuration. 
	 */
	public bool IsAdsDisplayAllowed(eEXTERNAL_REQ_TYPE eExtRequestType){

		// Only full-screen ads are rate-limited; every other request type is always allowed.
		if(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads != eExtRequestType){

			return true;
		}

		// Time.realtimeSinceStartup keeps counting while the game is paused, so the gap is real
		// time.
		if ((Time.realtimeSinceStartup - mfPrevAdsShownTime) >= _fAdsDisplayInterval) {
			// After the first allowed ad the gap becomes 30 seconds, whatever the inspector value
			// was.
			_fAdsDisplayInterval = 30;
			mfPrevAdsShownTime = Time.realtimeSinceStartup;
			return true;
		}

		return false;
	}
	
}
