using System.Collections.Generic;

/// <summary>
/// One mission of the day: the city it takes place in (also the name of its point on the mission
/// map), its pictures and where the map moves to when it zooms in on the city.
/// </summary>
[System.Serializable]
public class TaskConfig
{
    public int taskId;
    public string city;
    public int state;//1:已完成
    public string pics;//城市图片的sprite名字，逗号分隔
    public float mapX;
    public float mapY;

    public List<string> GetPics()
    {
        return new List<string>(pics.Split(','));
    }
}
