using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A label set by text key: the key is the text shown, with the "_s" ... "s_" markers around literal runs
/// removed ("Owned x_s3s_" shows "Owned x3"). A UILabel on the same object shows the text too.
/// </summary>
public class UILabelDynamic : MonoBehaviour
{
	string textKey = string.Empty;

	/// <summary>The text shown.</summary>
	public string Text { get; private set; } = string.Empty;

	public string TextKey
	{
		get { return textKey; }
		set
		{
			textKey = value ?? string.Empty;
			Text = Regex.Replace(textKey, "_s(.*?)s_", "$1", RegexOptions.Singleline);
			UILabel label = GetComponent<UILabel>();
			if (label != null)
				label.text = Text;
		}
	}
}
