/*
 * Shows a series of panels one at a time. Start hides them all and shows the first, and each
 * Click_Btn call shows the next one. After the last panel it sets the "Cartoon" flag, loads the
 * main menu scene and destroys itself.
 */
using System;
using UnityEngine;

public class Cartoon : MonoBehaviour
{
    public GameObject[] GO_Toon;
    private int Index;
    
    void Start()
    {
        Index = 0;
        for (int i = 0; i < GO_Toon.Length; i++)
        {
            GO_Toon[i].SetActive(false);
        }
        Click_Btn();
    }

    private void Click_Btn()
    {
        if (Index < GO_Toon.Length)
        {
            // Before the sixth panel appears, panels 0 to 4 are hidden so it starts on a clear
            // screen.
            if (Index == 5)
            {
                for (int i = 0; i < Index; i++)
                {
                    GO_Toon[i].SetActive(false);
                }
            }
            GO_Toon[Index].SetActive(true);
            Index++;
        }
        else
        {
            ClosePopup();
        }
    }

    private void ClosePopup()
    {
        PlayerPrefs.SetInt("Cartoon", 1);
        Application.LoadLevel("2_MainMenu");
        Destroy(this.gameObject);
    }
}
