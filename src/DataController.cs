using UnityEngine;

public class DataController : MonoBehaviour
{
    /// <summary>
    /// One entry is used per round, and roundnumber has to stay below the array length.
    /// </summary>
    public RoundData[] allRoundData;
    public int roundnumber;
    void Start()
    {
        roundnumber = 0;
    }
    public RoundData GetCurrentRoundData()
    {
        return allRoundData[roundnumber];
    }


    /// <summary>
    /// Moves on to the next round without checking the bound; GetCurrentRoundData will throw once
    /// roundnumber runs past the array.
    /// </summary>
    public void NextQuestion()
    {
        roundnumber = roundnumber + 1;
    }
}
