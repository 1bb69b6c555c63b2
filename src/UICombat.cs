/*
 * Shows a combat prompt, and each call replaces the text shown before.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICombat : MonoBehaviour
{
    public Text txtPrompt;

    public void AddPrompt(string prompt)
    {
        txtPrompt.text = prompt;
    }
}
