using UnityEngine;
using System;

public class LocalizationManager : MonoBehaviour
{

	// The text at an index of originalTexts translates to the same index of localizedTexts.
	public string[] originalTexts, localizedTexts;

	public string GetLocalizedString (string text)
	{
		int i = Array.IndexOf (originalTexts, text);
		return i < 0 ? text : localizedTexts [i];
	}
}
