using UnityEngine;

/// <summary>
/// A gift row: who sent it (child "nameLabel") and what it is (child "Label"), both UILabel.
/// </summary>
public class FBRecieveGift : MonoBehaviour
{
	public TelvabexProfile.Wizard.Request Request;

	/// <summary>Shows the sender's nickname (else name) and the Text of the request's payload.</summary>
	public void Setup(TelvabexProfile.Wizard.Request request)
	{
		Request = request;
		TelvabexProfile.Wizard.NotifyFriendPayload payload = LitJson.JsonMapper.ToObject<TelvabexProfile.Wizard.NotifyFriendPayload>(request.Payload);
		utiles.findChildByName<UILabel>(this, "nameLabel").text = string.IsNullOrEmpty(request.SenderNickname) ? request.SenderName : request.SenderNickname;
		utiles.findChildByName<UILabel>(this, "Label").text = payload.Text;
	}
}
