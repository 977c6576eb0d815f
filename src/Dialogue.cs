/*
 * A speaker name and sentences, edited in the Inspector with multi-line text boxes.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string name;

    [TextArea(3, 10)]
    public string[] sentences;
}
