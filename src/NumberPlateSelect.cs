using UnityEngine;

/// <summary>
/// A number plate in a list: shows the plate text (child "Number") and, for one on sale, its price (child
/// "Price"), both UILabel. A click raises OnClickEvent; a child Action "BuyButton" raises OnBuyEvent.
/// </summary>
public class NumberPlateSelect : MonoBehaviour
{
	public delegate void NumberPlateSelectHandler(NumberPlateSelect sender);

	public event NumberPlateSelectHandler OnClickEvent;
	public event NumberPlateSelectHandler OnBuyEvent;

	/// <summary>The plate as "CC_TEXT".</summary>
	public string NumberPlate;
	/// <summary>The plate on sale, set by SetupNumberPlate.</summary>
	public TelvabexProfile.Wizard.NumberPlate NPlate;
	/// <summary>The country code, the part before "_".</summary>
	public string Code;

	void Awake()
	{
		Action buy = utiles.findChildByName<Action>(this, "BuyButton");
		if (buy != null)
			buy.OnClicked += OnBuyClicked;
	}

	/// <summary>Takes "CC_TEXT", or "CC_" for a country's flag; the object is named after it, so a table sorts the
	/// plates by number.</summary>
	public void SetupNumber(string number)
	{
		name = number;
		NumberPlate = number;
		Code = GameRules.NumberPlateCode(number);
		SetLabel("Number", number.Substring(number.IndexOf('_') + 1));
	}

	public void SetupNumberPlate(TelvabexProfile.Wizard.NumberPlate plate)
	{
		NPlate = plate;
		SetupNumber(plate.number);
		SetLabel("Price", plate.money.ToString());
	}

	/// <summary>Plays the "assign" clip of this object's Animation, if it has one.</summary>
	public void PlayNumberPlateAssignAnimation()
	{
		if (gameObject.animation != null)
			gameObject.animation.Play("assign");
	}

	void SetLabel(string child, string text)
	{
		UILabel label = utiles.findChildByName<UILabel>(this, child);
		if (label != null)
			label.text = text;
	}

	void OnClick()
	{
		if (OnClickEvent != null)
			OnClickEvent(this);
	}

	void OnBuyClicked(Action self, object data)
	{
		if (OnBuyEvent != null)
			OnBuyEvent(this);
	}
}
