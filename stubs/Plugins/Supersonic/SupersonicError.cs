// Stand-in for the Supersonic rewarded video SDK: the error passed with a failed init.

/// <summary>
/// An SDK error; the game only writes it into its log.
/// </summary>
public class SupersonicError
{
}
