/*
 * Maps an action key to its button caption in English or Russian. The keys are the action names
 * BtnPress handles, plus Title. The class keeps no state, so one instance can serve any number of
 * lookups.
 */
using UnityEngine;

public class LanguageTxt {
    /// <summary>
    /// Класс с тхт
    /// </summary>
    /// <param name="_txt">Название тхт</param>
    public string SelectTxtEn(string _txt) {
        // Stays empty for any key not listed, such as Money or More, so callers get an empty
        // caption rather than an error.
        string _return = string.Empty;
        switch (_txt) {
            case "Title": _return = "Title"; break;
            case "Play": _return = "Play"; break;
            case "Mouse": _return = "Catch the mouse"; break;
            case "Ball": _return = "Tangle of yarn"; break;
            case "Sleep": _return = "Sleep"; break;
            case "Chair": _return = "Chair"; break;
            case "Meat": _return = "Meat"; break;
            case "Milk": _return = "Milk"; break;
            case "Fish": _return = "Fish"; break;
            case "Heal": _return = "Heal"; break;
            case "Toilet": _return = "Toilet"; break;
        }
        return _return;
    }

    /// <summary>
    /// Класс с тхт
    /// </summary>
    /// <param name="_txt">Название тхт</param>
    public string SelectTxtRu(string _txt) {
        // Unknown keys give an empty string here as well. The Russian table covers the same eleven
        // keys as the English one.
        string _return = string.Empty;
        switch (_txt) {
            case "Title": _return = "Название"; break;
            case "Play": _return = "Играть"; break;
            case "Mouse": _return = "Ловить мышку"; break;
            case "Ball": _return = "Мотать клубок"; break;
            case "Sleep": _return = "Спать"; break;
            case "Chair": _return = "Сменыть коврик"; break;
            case "Meat": _return = "Сьесть мясо"; break;
            case "Milk": _return = "Пить молоко"; break;
            case "Fish": _return = "Сьесть рыбку"; break;
            case "Heal": _return = "Вылечить"; break;
            case "Toilet": _return = "Убрать туалет"; break;
        }
        return _return;
    }

}
