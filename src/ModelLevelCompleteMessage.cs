using System;

/// <summary>
/// Progress of one stage: stars, best score and whether it can be challenged. Saved as
/// "levelId,starNum,bestScore,canChallenge" (no '#', which separates the saved entries).
/// </summary>
public class ModelLevelCompleteMessage : IComparable
{
    private int levelId;
    public int StarNum;
    public int BestScore;
    public bool CanChallenge;

    public ModelLevelCompleteMessage(int levelId, bool canChallenge)
    {
        this.levelId = levelId;
        this.CanChallenge = canChallenge;
    }

    public ModelLevelCompleteMessage(string entry)
    {
        string[] parts = entry.Split(',');
        levelId = int.Parse(parts[0]);
        StarNum = int.Parse(parts[1]);
        BestScore = int.Parse(parts[2]);
        CanChallenge = parts[3] == "1";
    }

    public int CompareTo(object obj)
    {
        return levelId.CompareTo(((ModelLevelCompleteMessage)obj).levelId);
    }

    public override string ToString()
    {
        return levelId + "," + StarNum + "," + BestScore + "," + (CanChallenge ? 1 : 0);
    }
}
