/*
 * Draws a debug on-screen panel with two buttons: one wipes every saved PlayerPrefs key, the other
 * trades one MeatPl for one coin. The coin total is read from PlayerPrefs and pushed through every
 * MenuInt, which saves it.
 */
using UnityEngine;
/// <summary>
/// Настройки управления
/// </summary>
public class Menu : MonoBehaviour {
    // Стоимость Мяса
    public int meat = 100;
    // Стоимость игр
    public int play = 100;
    // Стоимость лечения
    public int heal = 100;
    // Получить установку Еда
    int costMeat = 0;
    // Получить установку Лечт
    int costHeal = 0;
    // Получить установку Игра
    int costPlay = 0;
    // Префаб сохранения игры
    public string idGamePrefab = "2";

    /// <summary>
    /// ОНГУИ
    /// </summary>
    void OnGUI() {
        // DeleteAll removes every PlayerPrefs key, not only those under idGamePrefab. Weight and
        // coins then fall back to their field defaults the next time Start runs.
        if (GUI.Button(new Rect(10, 10, 100, 30), "DelKey")) PlayerPrefs.DeleteAll();
        if (GUI.Button(new Rect(150, 100, 100, 30), "Meat")) {
            int cntMoney = PlayerPrefs.GetInt(idGamePrefab + "Money");
            MenuInt[] MIs = FindObjectsOfType(typeof(MenuInt)) as MenuInt[];
            foreach (MenuInt MI in MIs) {
                // The current total is shown once before the check, so the labels refresh even
                // when the trade is refused.
                MI.CntInt("Money", cntMoney);
            }
            MenuTxr[] MTs = FindObjectsOfType(typeof(MenuTxr)) as MenuTxr[];
            // Needs MeatPl above 1. At 2 it passes, adding one coin and sending -1 to MeatPl; at 1
            // or less it only logs a message.
            if (PlayerPrefs.GetFloat(idGamePrefab + "MeatPl") > 1) {
                cntMoney++;
                foreach (MenuInt MI in MIs) {
                    MI.CntInt("Money", cntMoney);
                }
                foreach (MenuTxr MT in MTs) {
                    MT.AddBar("MeatPl", -1, 0);
                }
            } else Debug.Log("Заходите завтра и Вам будет начислено 100 монет");

        }
    }
}
