/*
 * Serializable answer option: its displayed text and whether it is correct.
 */
using UnityEngine;

[System.Serializable]
public class AnswerData
{
    public string answerText;
    public bool isCorrect;
}
