/*
 * Shows whether a weekly open period is active and counts down to the next change. On enable it
 * hides both state objects and asks ServerTime for the time. When that answer arrives it
 * refreshes, or asks again if no time came, unless the button is closed or locked. Refresh picks
 * the open or closed objects and the button state, then restarts one countdown coroutine. That
 * coroutine updates both texts each second and fetches the time again once the change passes. The
 * cycle is seven days counted from a start shifted by DarkPortalDaysOffset, and days 5 and 6 are
 * open.
 */
using static BrivaVia.Skorepina;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeKeeper : MonoBehaviour
{
    public GameObject openedGO;
    public GameObject closedGO;

    public Text closedTime;
    public Text openedTime;

    public MenuButton button;

    private Coroutine refreshCoroutine;

    /// <summary>
    /// Refresh returns early while this is false, so a time callback that arrives after OnDisable
    /// changes nothing.
    /// </summary>
    private bool isReady = false;

	private void OnEnable () {
        isReady = true;

        openedGO.SetActive(false);
        closedGO.SetActive(false);
        CheckTimeHard();
    }

    private void OnDisable()
    {
        isReady = false;
    }

    private void CheckTimeHard()
    {
        // The button stays disabled while the time is fetched; only Refresh in the open period
        // enables it again.
        button.Disabled = true;
        ServerTime.GetServerTime(TimeObtained);
    }

    private void TimeObtained(DateTime? serverTime)
    {
        if (!button.Closed && !button.Locked)
        {
            // Only HasValue is checked here; Refresh itself reads ServerTime.GetSoftServerTime.
            // With no value the request is simply made again.
            if(serverTime.HasValue)
                Refresh();
            else
                CheckTimeHard();
        }
    }

    private void Refresh()
    {
        if (!isReady || openedGO == null || closedGO == null || button == null)
            return;

        if (IsOpenTime())
        {
            openedGO.SetActive(true);
            closedGO.SetActive(false);
            button.Disabled = false;
        }
        else
        {
            openedGO.SetActive(false);
            closedGO.SetActive(true);
            button.Disabled = true;

            PlayFabMaster.Instance.UpdateDarkEssences(0);
        }

        // Stopping the old coroutine keeps a single countdown, since every CheckTimeHard can lead
        // to another Refresh.
        if (refreshCoroutine != null)
            StopCoroutine(refreshCoroutine);

        refreshCoroutine = StartCoroutine(RefreshTimeCoroutine());
    }

    private IEnumerator RefreshTimeCoroutine()
    {
        // Counts down until the time left jumps up: the change has passed.
        int seconds;
        do
        {
            // With 1 second left, the check after the wait finds about two days (172800 s) at the
            // start of the open period, which is not below 1, so the loop ends.
            seconds = Mathf.RoundToInt((float)GetRemainingTimeToChange().TotalSeconds);
            var remainingTimeStr = Utils.GetFormattedTime(seconds);
            closedTime.text = remainingTimeStr;
            openedTime.text = remainingTimeStr;
            yield return new WaitForSeconds(1);
        }
        while (GetRemainingTimeToChange().TotalSeconds < seconds);

        CheckTimeHard();
    }

    private bool IsOpenTime()
    {
        var dt = GetTimeSpanFromCentury();
        var days = dt.Days;
        // Cycle days 0 to 4 are closed and 5 to 6 open; e.g. 12 days since the start gives day 5,
        // which is open.
        var dayOfCycle = days % 7;
        return (dayOfCycle >= 5);
    }

    private TimeSpan GetRemainingTimeToChange()
    {
        var dt = GetTimeSpanFromCentury();
        var days = dt.Days;
        var dayOfCycle = days % 7;

        var today = ServerTime.GetSoftServerTime();

        int daysToAdd;
        // Closed days count to day 5 (day 2 adds 3 days) and open days to the next cycle's day 0
        // (day 6 adds 1). The target is midnight of today's date plus those days.
        if (dayOfCycle < 5)
            daysToAdd = 5 - dayOfCycle;
        else
            daysToAdd = 7 - dayOfCycle;

        var future = today.Date.AddDays(daysToAdd);

        return future.Subtract(today);
    }

    /// <summary>
    /// The start is midnight on January 1 plus DarkPortalDaysOffset days, so 1 plus the offset must
    /// stay within 1 to 31 or the DateTime constructor throws.
    /// </summary>
    private TimeSpan GetTimeSpanFromCentury()
    {
        // The offset moves the start of the cycle by whole days.
        var century = new DateTime(2001, 1, 1 + PlayFabMaster.Instance.DarkPortalDaysOffset);
        return new TimeSpan(ServerTime.GetSoftServerTime().Ticks - century.Ticks);
    }
}
