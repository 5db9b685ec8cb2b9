using UnityEngine;

namespace BrivaVia
{
	/// <summary>
	/// Links the account to Facebook; only referenced by PlayFabAccount here.
	/// </summary>
	public class AccountLinker_Facebook : MonoBehaviour
	{
	}
}
