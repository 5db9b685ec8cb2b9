/*
 * Runs one-time tasks after login. Once PlayFabMaster reports everything loaded, it waits one
 * second, then logs the current language to analytics and uploads the current version. It then
 * warns with a red info panel when the deck holds over 1000 cards.
 */
using UnityEngine;
using static BrivaVia.Skorepina;
using UnityEngine.Analytics;
using System.Collections.Generic;
using I2.Loc;

public class LoginInitialization : MonoBehaviour {

    bool initialized = false;

    void Initialize()
    {
        // This flag makes repeated Initialize calls do nothing, so the tasks run at most once per
        // component instance.
        if (!initialized)
        {
            initialized = true;

            LogLanguage();
            UploadCurrentVersion();
            CheckCardsNumber();

            Debug.Log("Login Initialized");
        }
    }

    void Start()
    {
        PlayFabMaster.Instance.CallAfterEverythingIsLoaded(LaunchInitialization);
    }

    void LaunchInitialization()
    {
        // Invoke finds the method by its name string, so renaming Initialize without updating this
        // string stops it from running.
        Invoke("Initialize", 1);
    }

    void LogLanguage()
    {
        Analytics.CustomEvent("Login", new Dictionary<string, object>
        {
            { "Language", LocalizationManager.CurrentLanguage }
        });
    }

    void UploadCurrentVersion()
    {
        Account.Login.versionDetection.UploadCurrentVersion();
    }

    void CheckCardsNumber()
    {
        int cardNumber = PlayerCards.Instance.CardDeck.Count;
        Debug.Log("Deck Card Number: " + cardNumber);
        if (cardNumber > 1000)
        {
            // The {VALUE} placeholder becomes the count, so a deck of 1200 cards shows 1200 in the
            // text.
            string description = ScriptLocalization.ImmortalUI.TooManyCardsDesc
                .Replace("{VALUE}", string.Empty + cardNumber);
            ImmortalUI.Instance.infoPanel.Show(
                ScriptLocalization.ImmortalUI.TooManyCardsTitle,
                description,
                Color.red);
        }
    }
}
