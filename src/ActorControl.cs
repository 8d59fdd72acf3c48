/// <summary>
/// Scorer that FlightObject and SOControl hand their points to.
/// </summary>
public class ActorControl : ObjectBase
{
    public bool mIsDead;
    public int mGetTotalScore;
    public int mGetTotalExp;

    public void GetScore(int tScore, int tExp, bool tIsAI = false, string tName = null)
    {
        mGetTotalScore += tScore;
        mGetTotalExp += tExp;
    }
}
