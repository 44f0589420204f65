// Stand-in for Lean Localization (namespace Lean): it only keeps the current language.
using UnityEngine;

namespace Lean
{
	public class LeanLocalization : MonoBehaviour
	{
		public string CurrentLanguage;

		public void SetLanguage(string newLanguage)
		{
			CurrentLanguage = newLanguage;
			print("language " + newLanguage);
		}
	}
}
