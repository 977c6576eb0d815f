/*
 * Serializable question holding its text and the answers shown with it.
 */
using UnityEngine;

[System.Serializable]

public class QuestionData 
{
    public string questionText;

    public AnswerData[] answers;


}
