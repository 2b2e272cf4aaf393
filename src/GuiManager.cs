using UnityEngine;

/// <summary>
/// Shows the game's modal dialogs. Each is a root object named after its kind, made from the prefab at
/// the caller's dialogPath if one exists, else from the default prefab of its kind (Resources/Dialogs/*,
/// the OK button "OKmessageButton", the reward dialog "CollectRewardMessage").
/// Labels are UILabel children "Title", "Message" ...; buttons are Action children with a "Label".
/// </summary>
public static class GuiManager
{
	static GameObject popup, twoButtons, delivery;

	/// <summary>A message without buttons ("Loading..."), the object "PopupMessage"; replaces the previous one.</summary>
	public static void ShowMessage(GameObject target, string text)
	{
		DestroyMessage();
		popup = Create("PopupMessage", null, "Dialogs/PopupMessage");
		SetLabel(popup, "Message", text);
	}

	public static void DestroyMessage()
	{
		Close(popup);
	}

	/// <summary>"OKMessage": title, message and an "OKButton" (labelled button) that closes it. target and the
	/// last three arguments are accepted and not used.</summary>
	public static void ShowOKMessage(GameObject target, string title, string dialogPath, string message, string button = "OK", string a = "", string b = "", string c = "")
	{
		ShowOKMessage2(title, message, button, null, dialogPath);
	}

	/// <summary>"OKMessage" whose "OKButton" is made from buttonPrefab; pressing it closes the dialog, then calls onOk.
	/// The last two arguments are accepted and not used.</summary>
	public static void ShowOKMessage2(string title, string message, string button, Action.OnClickedHandler onOk, string dialogPath, string buttonPrefab = "OKmessageButton", bool x = false, object y = null)
	{
		GameObject dlg = Create("OKMessage", dialogPath, "Dialogs/OKMessage");
		SetLabel(dlg, "Title", title);
		SetLabel(dlg, "Message", message);
		Action ok = utiles.findChildByName<Action>(dlg, "OKButton");
		GameObject prefab = ok || buttonPrefab == null ? null : Resources.Load(buttonPrefab, typeof(GameObject)) as GameObject;
		if (prefab)
		{
			GameObject go = (GameObject)GameObject.Instantiate(prefab);
			go.name = "OKButton";
			go.transform.parent = dlg.transform;
			ok = go.GetComponent<Action>();
		}
		if (!ok)
			return;
		SetLabel(ok.gameObject, "Label", button);
		ok.OnClicked += (self, data) =>
		{
			Close(dlg);
			if (onOk != null)
				onOk(self, data);
		};
	}

	/// <summary>"TwoButtonsMessage" with "Button1" and "Button2": a press closes it and sends its function
	/// name, when not empty, to target (with param when param is not empty).</summary>
	public static void ShowMessageTwoButtons(string dialogPath, GameObject target, string title, string message, string button1, string button2, string function1, string function2, string param)
	{
		ShowTwoButtons(title, message, button1, button2, Sender(target, function1, param), Sender(target, function2, param), dialogPath, true);
	}

	/// <summary>"TwoButtonsMessage" whose buttons call cb1 and cb2; the callbacks close the dialog themselves
	/// (by destroying the button's root).</summary>
	public static void ShowMessageTwoButtons2(string title, string message, string button1, string button2, Action.OnClickedHandler cb1, Action.OnClickedHandler cb2, string dialogPath)
	{
		ShowTwoButtons(title, message, button1, button2, cb1, cb2, dialogPath, false);
	}

	public static void DestroyMessageTwoButtons()
	{
		Close(twoButtons);
	}

	/// <summary>"DeliveryMessage" of a timed job: "Price" (gold to finish now), "Time" (the time left),
	/// "WaitButton" calling onWait and "NowButton" calling onNow. The callers hide it.</summary>
	public static void ShowDeliveryMessage(GameObject target, string title, string message, string goldPrice, string speaker, string dialogPath, string waitLabel, string nowLabel, Action.OnClickedHandler onWait, Action.OnClickedHandler onNow, System.TimeSpan duration, object extra = null)
	{
		HideDeliveryMessage();
		delivery = Create("DeliveryMessage", dialogPath, "Dialogs/DeliveryMessage");
		SetLabel(delivery, "Title", title);
		SetLabel(delivery, "Message", message);
		SetLabel(delivery, "Price", goldPrice);
		SetLabel(delivery, "Time", ((int)duration.TotalHours).ToString("00") + duration.ToString(@"\:mm\:ss"));
		SetButton(delivery, "WaitButton", waitLabel, onWait);
		SetButton(delivery, "NowButton", nowLabel, onNow);
	}

	public static void HideDeliveryMessage(bool x = false)
	{
		Close(delivery);
	}

	/// <summary>"CollectRewardMessage" (made from prefab when there is none at dialogPath): "Icon" (UITextureDynamic
	/// showing iconPath), "Amount", and "CollectButton", which calls onCollect, then closes it.</summary>
	public static void ShowCollectRewardMessage(string title, string message, string collectLabel, string iconPath, string amount, Action.OnClickedHandler onCollect, string atlas, string dialogPath, string prefab = "CollectRewardMessage")
	{
		GameObject dlg = Create("CollectRewardMessage", dialogPath, prefab);
		SetLabel(dlg, "Title", title);
		SetLabel(dlg, "Message", message);
		SetLabel(dlg, "Amount", amount);
		UITextureDynamic icon = utiles.findChildByName<UITextureDynamic>(dlg, "Icon");
		if (icon)
			icon.File = iconPath;
		SetButton(dlg, "CollectButton", collectLabel, (self, data) =>
		{
			if (onCollect != null)
				onCollect(self, data);
			Close(dlg);
		});
	}

	static void ShowTwoButtons(string title, string message, string button1, string button2, Action.OnClickedHandler cb1, Action.OnClickedHandler cb2, string dialogPath, bool close)
	{
		DestroyMessageTwoButtons();
		GameObject dlg = twoButtons = Create("TwoButtonsMessage", dialogPath, "Dialogs/TwoButtons");
		SetLabel(dlg, "Title", title);
		SetLabel(dlg, "Message", message);
		SetButton(dlg, "Button1", button1, close ? (self, data) => { Close(dlg); cb1(self, data); } : cb1);
		SetButton(dlg, "Button2", button2, close ? (self, data) => { Close(dlg); cb2(self, data); } : cb2);
	}

	static Action.OnClickedHandler Sender(GameObject target, string function, string param)
	{
		return (self, data) =>
		{
			if (string.IsNullOrEmpty(function) || !target)
				return;
			if (string.IsNullOrEmpty(param))
				target.SendMessage(function, SendMessageOptions.DontRequireReceiver);
			else
				target.SendMessage(function, param, SendMessageOptions.DontRequireReceiver);
		};
	}

	/// <summary>A root instance of the prefab at path (or at fallback when there is none), named name.</summary>
	static GameObject Create(string name, string path, string fallback)
	{
		GameObject prefab = string.IsNullOrEmpty(path) ? null : Resources.Load(path, typeof(GameObject)) as GameObject;
		if (!prefab)
			prefab = Resources.Load(fallback, typeof(GameObject)) as GameObject;
		GameObject go = (GameObject)GameObject.Instantiate(prefab);
		go.name = name;
		return go;
	}

	static void SetLabel(GameObject parent, string child, string text)
	{
		UILabel label = utiles.findChildByName<UILabel>(parent, child);
		if (label)
			label.text = text;
	}

	static void SetButton(GameObject dlg, string name, string label, Action.OnClickedHandler onClick)
	{
		Action button = utiles.findChildByName<Action>(dlg, name);
		if (!button)
			return;
		SetLabel(button.gameObject, "Label", label);
		if (onClick != null)
			button.OnClicked += onClick;
	}

	/// <summary>Hides the dialog at once (so GameObject.Find no longer sees it) and destroys it; a hidden one is already closed.</summary>
	static void Close(GameObject dlg)
	{
		if (!dlg || !dlg.activeSelf)
			return;
		dlg.SetActive(false);
		GameObject.Destroy(dlg);
	}
}
