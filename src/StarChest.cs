/*
 * Opens star chests as the player's star count reaches each ten-star step, and shows progress
 * toward the next chest. Refresh reads the fourteen opened flags from PlayFabMaster and pairs each
 * one with its update method on the PlayFabDataSaver on the same object. Index i therefore names
 * the same chest in opened, save and rewards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StarChest : MonoBehaviour {
    public Text starsText;
    // One reward a chest: rewards[i] opens at (i + 1) * 10 stars.
    public AbstractStarChestReward[] rewards;

    public int Stars { get; set; }

    public void Refresh() {
        PlayFabMaster m = PlayFabMaster.Instance;
        PlayFabDataSaver s = m.GetComponent<PlayFabDataSaver>();
        bool[] opened = { m.StarChestOpened_10, m.StarChestOpened_20, m.StarChestOpened_30, m.StarChestOpened_40,
            m.StarChestOpened_50, m.StarChestOpened_60, m.StarChestOpened_70, m.StarChestOpened_80, m.StarChestOpened_90,
            m.StarChestOpened_100, m.StarChestOpened_110, m.StarChestOpened_120, m.StarChestOpened_130, m.StarChestOpened_140 };
        Action<bool>[] save = { s.UpdateStarChestOpened_10, s.UpdateStarChestOpened_20, s.UpdateStarChestOpened_30,
            s.UpdateStarChestOpened_40, s.UpdateStarChestOpened_50, s.UpdateStarChestOpened_60, s.UpdateStarChestOpened_70,
            s.UpdateStarChestOpened_80, s.UpdateStarChestOpened_90, s.UpdateStarChestOpened_100, s.UpdateStarChestOpened_110,
            s.UpdateStarChestOpened_120, s.UpdateStarChestOpened_130, s.UpdateStarChestOpened_140 };

        // The next chest is the first one not opened; it opens once its count is reached.
        int next = Array.IndexOf(opened, false);
        // At most one chest opens per Refresh. With 25 stars and only the 10 chest opened, next is
        // 1; since 25 >= 20, that chest opens and the text reads "25/30".
        if (next >= 0 && Stars >= (next + 1) * 10) {
            rewards[next].ApplyReward(true);
            save[next](true);
            // The local array still marks this chest closed, so the search resumes after it.
            next = Array.IndexOf(opened, false, next + 1);
        }
        // With every chest opened, the star count is shown on its own.
        starsText.text = next < 0 ? "" + Stars : Stars + "/" + (next + 1) * 10;
    }
}
