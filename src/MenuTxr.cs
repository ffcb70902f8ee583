/*
 * Drives one need bar, chosen by LB, saved in PlayerPrefs under idGamePrefab plus the bar's name,
 * with a matching "Time" key for its last change. Start seeds the energy and food keys, loads the
 * bar, and for elapsed calendar days applies decay or refill, plus a money and weight change on
 * the food bar. AddBar is the only path that changes and saves the bar, and Update stretches the
 * object to match.
 */
using UnityEngine;
using System;
public class MenuTxr : MonoBehaviour {
    public enum LineBar
    {
        MeatPl,MousePl,HealPl,EnergyPl
    }
    public LineBar LB;
    private DateTime estDay;
    private int cntDay;
    private int cntMoney;
    public string idGamePrefab = "2";
    /// <summary>
    /// constLenght * 0.01 gives 3 scale units per bar point, so a full bar of 100 is 300 wide.
    /// </summary>
    private float constLenght = 300;
    private float bar = 100;
    void Start()
    {
        // AddBar ignores names other than LB, so only the instance whose LB matches seeds its key;
        // since bar starts at 100, the MeatPl seed of 50 also clamps to 100.
        if (!PlayerPrefs.HasKey(idGamePrefab + "EnergyPl"))
        {
            AddBar("EnergyPl", 100, 0);
        }
        if (!PlayerPrefs.HasKey(idGamePrefab + "MeatPl"))
        {
            AddBar("MeatPl", 50, 0);
        }
        if (PlayerPrefs.HasKey(idGamePrefab + LB.ToString()))
        {
            bar = PlayerPrefs.GetFloat(idGamePrefab + LB.ToString());
            if (PlayerPrefs.HasKey(idGamePrefab + LB.ToString() + "Time"))
            {
                estDay = DateTime.Parse(PlayerPrefs.GetString(idGamePrefab + LB.ToString() + "Time"));
                // Days compares calendar dates, so 23:59 to 00:01 already counts as 1; with a
                // clock set back, Math.Abs below still decays by the size of the negative count.
                cntDay = (DateTime.Now.Date - estDay.Date).Days;

                Debug.LogError(cntDay+"  cntDay  "+estDay+"  now "+DateTime.Now.Day + " Нужно переписать добавление денег");
                if (cntDay != 0)
                {
                    #region Money
                    if (LB.ToString() == "MeatPl" && PlayerPrefs.HasKey(idGamePrefab + "Money"))
                    {
                        cntMoney = PlayerPrefs.GetInt(idGamePrefab+"Money");
                        cntMoney += 50;
                        PlayerPrefs.SetInt(idGamePrefab+"Money", cntMoney);
                        MenuInt[] MIs = (MenuInt[])FindObjectsOfType(typeof(MenuInt));
                        foreach (MenuInt MI in MIs)
                        {
                            MI.CntInt("Money", cntMoney);
                        }
                        // Weight drops by 0.005 once per Start with a nonzero day count, whatever
                        // the number of days, and is only handed to MenuInt, not saved here.
                        float weight = PlayerPrefs.GetFloat(idGamePrefab + "Weight");
                        weight -= 0.005f;
                        foreach (MenuInt MI in MIs)
                        {
                            if (PlayerPrefs.HasKey(idGamePrefab + "Weight")) {
                                MI.CntWeight("Weight", weight);
                            }
                        }
                    }
                    #endregion
                    if (LB.ToString() == "MeatPl")
                    {
                        // Example: a food bar at 70 after 2 days gets 70 - 60 = 10; after 4 days
                        // it clamps to 0.
                        AddBar(LB.ToString(), -30 * Math.Abs(cntDay), 0);
                    }
                    else if (LB.ToString() == "MousePl")
                    {
                        AddBar(LB.ToString(), -40 * Math.Abs(cntDay), 0);
                    }
                    else if (LB.ToString() == "HealPl")
                    {
                        AddBar(LB.ToString(), -10, 0);
                        if (cntDay > 2) { 
                            AddBar(LB.ToString(), -30 * Math.Abs(cntDay), 0);
                        }                        
                    }
                    else if (LB.ToString() == "EnergyPl")
                    {
                        // The +100 fills the bar, so the later +30 per day is dropped by AddBar's
                        // guard against raising a full bar.
                        AddBar(LB.ToString(), 100,0);
                        if (cntDay > 2)
                        {
                            AddBar(LB.ToString(), 30 * Math.Abs(cntDay), 0);
                        }
                    }
                    PlayerPrefs.SetString(idGamePrefab + LB.ToString() + "Time", DateTime.Now.ToString());
                }else
                {
                    PlayerPrefs.SetString(idGamePrefab + LB.ToString() + "Time", DateTime.Now.ToString());
                }
            }
        }
        
    }
    public void AddBar(string _name, float _bar, int _money)
    {
        if (_name == LB.ToString())
        {
            // A gain on a bar already at 100 is dropped, so neither the value nor its Time key is
            // rewritten; losses and first-time seeding always pass and are clamped to 0–100.
            if (bar != 100 || _bar < 0 || !PlayerPrefs.HasKey(idGamePrefab + _name))
            {
                bar += _bar;

                if (bar > 100)
                {
                    bar = 100;
                }
                else if (bar < 0)
                {
                    bar = 0;
                }

                PlayerPrefs.SetFloat(idGamePrefab + _name, bar);
                Debug.Log(_name + bar);
                PlayerPrefs.SetString(idGamePrefab + _name + "Time", DateTime.Now.ToString());
                Debug.Log(_name+"Time   "+DateTime.Now);
            }
        }
    }
    void Update()
    {
        transform.localScale = new Vector3(bar*constLenght*0.01f,16,1);
    }
}
