using UnityEngine;
/// <summary>
/// XY range.
/// </summary>
[System.Serializable]
public class XYRange //Range
{
    /// <summary>
    /// Serializable, so Unity shows and stores x and y in the Inspector.
    /// </summary>
    public int x; //Vi du : x = 1 , y = 3;
    public int y;
}
