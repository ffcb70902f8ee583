/*
 * Shows the money object once whole hours since the "TimeGame" stamp exceed zero; the first run
 * stores now plus six hours.
 */
using UnityEngine;
using System;
public class Money : MonoBehaviour {
    DateTime estTime;
    int cntTime;
    public GameObject money;
    void Start()
    {
        if (PlayerPrefs.HasKey("TimeGame"))
        {
            estTime = DateTime.Parse(PlayerPrefs.GetString("TimeGame"));
            // Example: stored 18:00, now 19:00 the next day gives 24 + 19 - 18 = 25.
            cntTime = (DateTime.Now.Date - estTime.Date).Days * 24 + DateTime.Now.Hour - estTime.Hour;
            if (cntTime > 0)
            {
                money.SetActive(true);
            }
        }
        else {
            PlayerPrefs.SetString("TimeGame", DateTime.Now.AddHours(6).ToString());
        }
        Debug.LogError(cntTime);
    }
}
