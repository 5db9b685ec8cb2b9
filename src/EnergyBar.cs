using UnityEngine;
using UnityEngine.UI;

// Shows valueCurrent between valueMin and valueMax as a fill and as "current / max".
public class EnergyBar : MonoBehaviour
{
	public int valueMin;
	public int valueMax;
	public int valueCurrent;

	public Image fillImage;
	public Text valueText;

	void Update()
	{
		fillImage.fillAmount = valueMax > valueMin ? Mathf.Clamp01((float)(valueCurrent - valueMin) / (valueMax - valueMin)) : 0f;
		valueText.text = valueCurrent + " / " + valueMax;
	}
}
