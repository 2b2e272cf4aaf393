using UnityEngine;

/// <summary>
/// A friend's activity row: who did it (child "nameLabel") and what (child "Label"), both UILabel.
/// </summary>
public class FBFriendActivity : MonoBehaviour
{
	/// <summary>Shows the sender's nickname (else name) and the Text of the request's payload.</summary>
	public void Setup(TelvabexProfile.Wizard.Request request)
	{
		TelvabexProfile.Wizard.NotifyFriendPayload payload = LitJson.JsonMapper.ToObject<TelvabexProfile.Wizard.NotifyFriendPayload>(request.Payload);
		utiles.findChildByName<UILabel>(this, "nameLabel").text = string.IsNullOrEmpty(request.SenderNickname) ? request.SenderName : request.SenderNickname;
		utiles.findChildByName<UILabel>(this, "Label").text = payload.Text;
	}
}
