/*
 * Serializable named round whose questions array is the pool GameController draws from.
 */
using UnityEngine;

[System.Serializable]


public class RoundData
{
    public string name;

    public QuestionData[] questions;

}
