/*
 * Shows and saves one counter, coins or weight, in an NGUI UILabel on the same object. Callers
 * send a name and a value to every instance. Only the instance whose txt enum name equals that
 * name writes PlayerPrefs under idGamePrefab plus the name and updates its label.
 */
using UnityEngine;
/// <summary>
/// Меню монет (Int)
/// </summary>
public class MenuInt : MonoBehaviour {
    /// <summary>
    /// Типы текста
    /// </summary>
    public enum GuiTxt {  Money,  Weight }       
    // Тип текста
    public GuiTxt txt;
    // Префаб сохранения игры
    public string idGamePrefab = "2";
    // Размер шрифта
    public int sizeFont = 40;
    // Цвет текста
    public Color colorTxt = Color.magenta;
    public UILabel _ulbl;

    /// <summary>
    /// Caches the label in Awake, so it is already set when Start methods call CntInt.
    /// </summary>
    void Awake() {
        _ulbl = GetComponent<UILabel>();
    }
        
    /// Производит изменения 
    public void CntInt(string _name, int _cnt) {
        Debug.Log(txt.ToString()+"    ==  " + _name + _cnt);
        // The name is compared case-sensitively with the enum names Money and Weight; any other
        // name is ignored.
        if (txt.ToString() == _name) {
            PlayerPrefs.SetInt(idGamePrefab + _name, _cnt);
            // The value is already saved before this step, so a missing label only logs a message
            // and does not undo the save.
            try {
                _ulbl.text = _cnt.ToString();
            } catch { Debug.Log("Dont Label"); }
        }
    }

    /// Производит изменения 
    public void CntWeight(string _name, float _cnt) {
        Debug.Log(_name + _cnt + " gr");
        if (txt.ToString() == _name) {
            PlayerPrefs.SetFloat(idGamePrefab + _name, _cnt);
            try {
                // Weight is shown multiplied by ten with two decimals: 0.4 shows as 4.00, and
                // 0.4003 after one meat still shows 4.00.
                _ulbl.text = (_cnt * 10).ToString("0.00");
            } catch { Debug.LogError(txt.ToString() + " == " + _name); }
        }
    }
}
