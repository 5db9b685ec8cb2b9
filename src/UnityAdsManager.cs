/*
 * Keeps one Unity Ads helper across scene loads, giving ad readiness and showing an ad.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
	public static UnityAdsManager Instance { get; private set; }

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool IsAdReady()
	{
		return Advertisement.IsReady();
	}

	/// <summary>
	/// onResult receives the ShowResult that Unity Ads reports.
	/// </summary>
	public void ShowAd(Action<ShowResult> onResult)
	{
		Advertisement.Show(new ShowOptions { resultCallback = onResult });
	}
}
