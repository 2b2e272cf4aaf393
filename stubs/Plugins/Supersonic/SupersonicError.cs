// Stand-in for the Supersonic rewarded video SDK: the error passed with a failed init.

/// <summary>
/// An SDK error: a code and its description.
/// </summary>
public class SupersonicError
{
	public int code;
	public string description;

	public SupersonicError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}

	public override string ToString()
	{
		return code + " : " + description;
	}
}
