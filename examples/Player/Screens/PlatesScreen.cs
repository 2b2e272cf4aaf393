using UnityEngine;

/// <summary>
/// The garage's number plate panel: the plates the player owns (NumberJobApply, with the reset row, the reset and
/// buy buttons) and the plate list of NumberJobManager, under a NumberCustomizationManager.
/// </summary>
[Screen("plates")]
public static class PlatesScreen
{
	public static void Build()
	{
		GameObject plates = Scene.Make("plates");
		plates.AddComponent<NumberCustomizationManager>();

		GameObject apply = Panel("apply", plates, "Apply");
		NumberJobApply job = apply.AddComponent<NumberJobApply>();
		job.ItemList = apply.GetComponentsInChildren<UITable>(true)[0];
		job.DraggableCamera = apply.GetComponentsInChildren<UIDraggableCamera>(true)[0];
		Button("ResetButton", apply, "Reset", "ResetNumber");
		Button("BuyButton", apply, "Buy plates", "BuyNumber");
		apply.SetActive(true);

		GameObject manage = Panel("manage", plates, "Manage");
		NumberJobManager list = manage.AddComponent<NumberJobManager>();
		list.ItemList = manage.GetComponentsInChildren<UITable>(true)[0];
		list.DraggableCamera = manage.GetComponentsInChildren<UIDraggableCamera>(true)[0];
		Button("ManageBuyButton", manage, "Buy plates", "BuyNumber");
		manage.SetActive(true);
	}

	/// <summary>An inactive panel (so its job wakes wired) with a draggable camera over its list.</summary>
	static GameObject Panel(string name, GameObject parent, string prefix)
	{
		GameObject panel = Scene.Make(name, parent);
		panel.SetActive(false);
		GameObject camera = Scene.Make(prefix + "Camera", panel);
		camera.AddComponent<Camera>();
		camera.AddComponent<UIDraggableCamera>();
		camera.AddComponent<UIGridSelected>();
		Scene.Make<UITable>(prefix + "List", camera);
		return panel;
	}

	static void Button(string name, GameObject panel, string label, string function)
	{
		UIButtonMessage button = Scene.Make<UIButtonMessage>(name, panel);
		button.target = panel;
		button.functionName = function;
		Scene.Make<UILabel>("Label", button.gameObject).text = label;
	}
}
