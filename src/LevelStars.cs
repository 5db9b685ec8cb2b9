/*
 * Shows a level's rating as three stars, lit in order up to a clamped count. A lit star has a
 * white image with a black outline, and an unlit star has the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStars : MonoBehaviour
{
    #region Variables：Public

    public Image starImage1;
    public Image starImage2;
    public Image starImage3;
    public Outline starOutline1;
    public Outline starOutline2;
    public Outline starOutline3;

    #endregion

    #region Methods：Public

    public void ShowStars(int starCount) {
        // Values outside 0 to 3 are clamped: 5 lights all three stars, -1 lights none, and 2
        // lights stars one and two.
        starCount = Mathf.Clamp(starCount, 0, 3);
        ShowStar1(starCount >= 1);
        ShowStar2(starCount >= 2);
        ShowStar3(starCount >= 3);
    }

    #endregion

    #region Methods: Private
    private void ShowStar1(bool show) {
        starImage1.color = show ? Color.white : Color.black;
        starOutline1.effectColor = show ? Color.black : Color.white;
    }

    private void ShowStar2(bool show) {
        starImage2.color = show ? Color.white : Color.black;
        starOutline2.effectColor = show ? Color.black : Color.white;
    }

    private void ShowStar3(bool show) {
        starImage3.color = show ? Color.white : Color.black;
        starOutline3.effectColor = show ? Color.black : Color.white;
    }

    #endregion
}
