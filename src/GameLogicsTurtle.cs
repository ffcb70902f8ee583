/*
 * Runs the turtle pet's care loop with the same flow as GameLogicsOwl, but plays Turtle animation
 * clips. Start loads weight and coins from PlayerPrefs under idGamePrefab, seeds MeatPl at 10 if
 * it is absent, and caches every MenuInt, MenuTxr and CatBtn, so it must run before any button is
 * handled. Every button method wakes the pet through BtnPress("DontSleep") before its action.
 * BtnPress rereads coins, adjusts them, sends the total to the MenuInt components that save it,
 * and passes bar deltas to each MenuTxr. Animations and the sleep loop are coroutines that each
 * new BtnPress stops.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Игровая логика
/// </summary>
public class GameLogicsTurtle : MonoBehaviour {
    // Префаб сохранения игры
    public string idGamePrefab = "2";
    // Звук плача
    public AudioClip cry;
    // Игровые объекты
    public GameObject playInstans, mouseInstans, ballInstans, smoke, smokeBtn, moneyBtn, night;
    // Меню монет
    public MenuInt[] MIs;
    // Меню шкал
    MenuTxr[] MTs;
    // Количество монет
    public int cntMoney = 100;
	// Стоимость действий
	public int _Play = 1, _Mouse = 1, _Ball = 1, _Sleep = 1, _Meat = 3, _Milk = 2, _Fish = 1, _Heal = 1;
    // Вес кота
    public float catWeight = 0.4f;
    // Кнопки кота
    CatBtn[] CBs;

    /// <summary>
    /// Restores saved weight and coins and caches the components. MTs and CBs remain null until
    /// this method has run, and BtnPress iterates over both.
    /// </summary>
    void Start() {
        if (PlayerPrefs.HasKey(idGamePrefab + "Weight"))
            catWeight = PlayerPrefs.GetFloat(idGamePrefab + "Weight");
        // Loaded weight is capped at 1.5, so the scale set in Update reaches at most 3 right after
        // loading. Feeding raises the weight later without this cap.
        if (catWeight > 1.5f) catWeight = 1.5f;
        if (PlayerPrefs.HasKey(idGamePrefab + "Money"))
            cntMoney = PlayerPrefs.GetInt(idGamePrefab + "Money");
        // Seeding MeatPl with 10 lets a fresh game pass the 6, 5 and 4 thresholds of the three
        // games on the first press.
        if (!PlayerPrefs.HasKey(idGamePrefab + "MeatPl")) {
            PlayerPrefs.SetFloat(idGamePrefab + "MeatPl", 10f);
        }
        // Every MenuInt receives both values, but only the one whose txt matches the name stores
        // it in PlayerPrefs and shows it.
        MIs = FindObjectsOfType(typeof(MenuInt)) as MenuInt[];
        foreach (MenuInt MI in MIs) {
            MI.CntInt("Money", cntMoney);
            MI.CntWeight("Weight", catWeight);
        }

        MTs = FindObjectsOfType(typeof(MenuTxr)) as MenuTxr[];
        CBs = FindObjectsOfType(typeof(CatBtn)) as CatBtn[];
    }

    void Update() {
        // The turtle's uniform scale is twice its weight, so a weight of 0.5 renders at 1.0.
        transform.localScale = new Vector3(catWeight * 2, catWeight * 2, catWeight * 2);
    }

    // Нажати кнопку
    void Play1() {
        // Waking through DontSleep comes before the action, so the sleep loop is stopped, the
        // night overlay is hidden and the buttons are enabled again.
        BtnPress("DontSleep");
        BtnPress("Play");
    }

    // Нажати кнопку
    void Play2() {
        BtnPress("DontSleep");
        BtnPress("Mouse");
    }

    // Нажати кнопку
    void Play3() {
        BtnPress("DontSleep");
        BtnPress("Ball");
    }
    
    // Нажати кнопку
    void Meat() {
        BtnPress("DontSleep");
        BtnPress("Meat");
    }

    // Нажати кнопку
    void Fish() {
        BtnPress("DontSleep");
        BtnPress("Fish");
    }

    // Нажати кнопку
    void Milk() {
        BtnPress("DontSleep");
        BtnPress("Milk");
    }

    // Нажати кнопку
    void Heal() {
        BtnPress("DontSleep");
        BtnPress("Heal");
    }

    // Нажати кнопку
    void More() {
        BtnPress("DontSleep");
        BtnPress("More");
    }

    // Нажати кнопку
    void Toilet() {
        BtnPress("DontSleep");
        BtnPress("Toilet");
    }
    // Нажати кнопку
    void Money()
    {
        // Like the other button methods, this wakes the pet first and then collects the coin
        // reward.
        BtnPress("DontSleep");
        BtnPress("Money");
    }
    // Обрабатывает нажатие кнопок
    public void BtnPress(string btnName) {
        // Each press cancels every running coroutine, ending the sleep energy loop and cutting
        // short any animation wait before it reaches idle.
        StopAllCoroutines();
        // The coin total comes from PlayerPrefs on every press, not from the field. A key never
        // saved by a Money MenuInt reads as 0.
        cntMoney = PlayerPrefs.GetInt(idGamePrefab+"Money");
        switch (btnName) {
            // Игра 1
            case "Play":
                // A game needs MeatPl of at least 6 and pays _Play coins. At MeatPl 10 it sends -6
                // MeatPl, -6 EnergyPl, -5 HealPl and +10 MousePl to each MenuTxr. Otherwise it
                // only logs a message.
                if (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") >= 6) {
                    cntMoney = cntMoney + _Play;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", -6, 0);
                        MT.AddBar("EnergyPl", -6, 0);
                        MT.AddBar("HealPl", -5, 0);
                        MT.AddBar("MousePl", 10, 0);
                    }
                    StartCoroutine(WaitAnim(6, "play"));
                } else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Игра 2
            case "Mouse":
                // Needs MeatPl of at least 5, pays _Mouse coins, costs 10 energy and adds 8 to
                // MousePl.
                if (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") >= 5) {
                    cntMoney = cntMoney + _Mouse;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", -5, 0);
                        MT.AddBar("EnergyPl", -10, 0);
                        MT.AddBar("HealPl", -5, 0);
                        MT.AddBar("MousePl", 8, 0);
                    }
                    StartCoroutine(WaitAnim(6, "mouse"));
                }
                else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Игра 3
            case "Ball":
                // Needs MeatPl of at least 4, pays _Ball coins, costs 10 energy, adds 5 to MousePl
                // and waits 5 seconds before idle.
                if (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") >= 4) {
                    cntMoney = cntMoney + _Ball;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", -4, 0);
                        MT.AddBar("EnergyPl", -10, 0);
                        MT.AddBar("HealPl", -5, 0);
                        MT.AddBar("MousePl", 5, 0);
                    }
                    StartCoroutine(WaitAnim(5, "ball"));
                }
                else Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Сон
            case "Sleep":
                // Sleep starts a self-restarting WaitSleep that adds 5 EnergyPl every second, and
                // greys out the action buttons. Any later BtnPress ends it through
                // StopAllCoroutines.
                animation.Play("Sleep Turtle");
                StartCoroutine(WaitSleep(1, true));
                night.SetActive(true);
                // Друдие кнопки не активны
                foreach (CatBtn CB in CBs) {
                    CB.BtnColorD("Play");
                    CB.BtnColorD("Mouse");
                    CB.BtnColorD("Ball");
                    CB.BtnColorD("Meat");
                    CB.BtnColorD("Milk");
                    CB.BtnColorD("Fish");
                    CB.BtnColorD("Heal");
                    CB.BtnColorD("Toilet");
                }
                Debug.Log(btnName); break;
            // Пробудился
            case "DontSleep":
                // Stops all coroutines, including the sleep loop, returns to the idle clip, hides
                // the night overlay and re-enables the buttons greyed out by Sleep.
                StopAllCoroutines();
                animation.Play("Idle Turtle");
                night.SetActive(false);
                // Друдие кнопки клавтся
                foreach (CatBtn CB in CBs) {
                    CB.BtnColorE("Play");
                    CB.BtnColorE("Mouse");
                    CB.BtnColorE("Ball");
                    CB.BtnColorE("Meat");
                    CB.BtnColorE("Milk");
                    CB.BtnColorE("Fish");
                    CB.BtnColorE("Heal");
                    CB.BtnColorE("Toilet");
                }
                Debug.Log(btnName); break;
            // Поменять кресло
            case "Chair":
                // Only logs; this action changes nothing.
                Debug.Log(btnName); break;
            // Мясо
            case "Meat":
                Debug.LogError(cntMoney + "    " + _Meat + "   " + PlayerPrefs.GetFloat(idGamePrefab + "MeatPl"));
                // Feeding requires coins at least equal to the price and MeatPl below 100. With 5
                // coins and _Meat 3 it passes, leaving 2 coins, sends _Meat twice to AddBar for
                // MeatPl and -5 to MousePl, and adds 0.0003 to the weight, which the Weight
                // MenuInt saves.
                if ((cntMoney >= _Meat) && (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") < 100)) {
                    Debug.LogError(PlayerPrefs.GetFloat(idGamePrefab + "MeatPl"));
                    cntMoney = cntMoney - _Meat;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", _Meat, _Meat);
                        MT.AddBar("MousePl", -5, 0);
                    }
                    catWeight += 0.0003f;
                    foreach (MenuInt MI in MIs) {
                        MI.CntWeight("Weight", catWeight);
                    }
                    StartCoroutine(WaitAnim(5, "Success Turtle"));
                }
                else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Молоко
            case "Milk":
                // Milk costs _Milk, takes 8 from MousePl and adds 0.0005 to the weight, under the
                // same coin and MeatPl conditions as meat.
                if ((cntMoney >= _Milk) && (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") < 100)) {
                    cntMoney = cntMoney - _Milk;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", _Milk, _Milk);
                        MT.AddBar("MousePl", -8, 0);
                    }
                    catWeight += 0.0005f;
                    foreach (MenuInt MI in MIs) {
                        Debug.Log(PlayerPrefs.GetFloat(idGamePrefab + "EnergyPl") + " Energy");
                        MI.CntWeight("Weight", catWeight);
                    }
                    StartCoroutine(WaitAnim(5, "Success Turtle"));
                }
                else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Рыба
            case "Fish":
                // Fish costs _Fish, takes 55 from MousePl and adds 0.0009 to the weight, the
                // largest gain of the three foods.
                if ((cntMoney >= _Fish) && (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") < 100)) {
                    cntMoney = cntMoney - _Fish;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("MeatPl", _Fish, _Fish);
                        MT.AddBar("MousePl", -55, 0);
                    }
                    catWeight += 0.0009f;
                    foreach (MenuInt MI in MIs) {
                        MI.CntWeight("Weight", catWeight);
                    }
                    StartCoroutine(WaitAnim(5, "Success Turtle"));
                }
                else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Вылечить
            case "Heal":
                // Healing costs a fixed 10 coins regardless of _Heal. It sends 100 and 10 to
                // HealPl, plays the failure clip and plays the cry sound.
                if (cntMoney >= 10) {
                    cntMoney = cntMoney - 10;
                    foreach (MenuInt MI in MIs) {
                        MI.CntInt("Money", cntMoney);
                    }
                    foreach (MenuTxr MT in MTs) {
                        MT.AddBar("HealPl", 100, 10);
                    }
                    StartCoroutine(WaitAnim(5, "Failure Turtle"));
                    NGUITools.PlaySound(cry);
                }
                else
                    Debug.Log("Заходите завтра и Вам будет начислено 100 монет");
                Debug.Log(btnName); break;
            // Убрать туалет
            case "Toilet":
                // The toilet reward of 10 coins is unconditional; the smoke effect and its button
                // are hidden afterwards.
                cntMoney += 10;
                foreach (MenuInt MI in MIs) {
                    MI.CntInt("Money", cntMoney);
                }
                smoke.SetActive(false);
                smokeBtn.SetActive(false);
                Debug.Log(btnName); break;
            // Монеты
            case "Money":
                // Adds 5 coins with no condition and hides the coin button.
                cntMoney += 5;
                foreach (MenuInt MI in MIs)
                {
                    MI.CntInt("Money", cntMoney);
                }

                moneyBtn.SetActive(false);
                Debug.Log(btnName); break;
            // Больше
            case "More":
                // Opens an external store page in the browser; neither coins nor bars change.
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Drarolor");
                break;
        }
    }

    // Реакция на звук
    void PlayerMicro() {
        Debug.Log("Talk");
        // Talk runs without stopping other coroutines or waking the pet, so a running sleep loop
        // continues alongside the 5-second talk clip.
        StartCoroutine(WaitAnim(5, "Talk Turtle"));
    }

    /// Ожидание анимации
    IEnumerator WaitAnim(float _time, string _anim) {
        Debug.Log(_anim);
        // The three game names also start the prop object's "play" clip and queue the turtle's
        // matching clip. Other names are queued as turtle clips directly. CompleteOthers holds the
        // queued clip until the current animations finish.
        if (_anim == "play") {
            playInstans.animation.Play("play");
            animation.PlayQueued("Jump Up Turtle", QueueMode.CompleteOthers);
        }
        else if (_anim == "mouse") {
            mouseInstans.animation.Play("play");
            Debug.Log("mouse");
            animation.PlayQueued("Walk Turtle", QueueMode.CompleteOthers);
        }
        else if (_anim == "ball") {
            ballInstans.animation.Play("play");
            animation.PlayQueued("Rolling Turtle", QueueMode.CompleteOthers);
        }
        else
            animation.PlayQueued(_anim, QueueMode.CompleteOthers);
        yield return new WaitForSeconds(_time);
        // Idle resumes after _time seconds unless another BtnPress has stopped this coroutine in
        // the meantime.
        animation.Play("Idle Turtle");
    }
    
    /// Ожидание сна
    IEnumerator WaitSleep(float _time, bool _sleep) {
        // Waits _time seconds, gives 5 EnergyPl to each MenuTxr, then restarts itself. The chain
        // only ends when StopAllCoroutines runs.
        yield return new WaitForSeconds(_time);
        foreach (MenuTxr MT in MTs) {
            MT.AddBar("EnergyPl", 5, 0);
        }
        if (_sleep)
            StartCoroutine(WaitSleep(_time, true));
    }
}
