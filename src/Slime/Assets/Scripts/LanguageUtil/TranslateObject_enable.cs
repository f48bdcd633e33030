/*
 * Runs LanguageManager.changeTextPart on this object every time it is enabled. It needs a Text on
 * this object, which changetext reads first.
 */
using UnityEngine;
using UnityEngine.UI;

//添加到object中 用于转移语言 进入页面国际化
public class TranslateObject_enable : MonoBehaviour
{
    void Start()
    {

    }

    private void OnEnable()
    {

        changetext();
    }

    void changetext()
    {
        print(transform.GetComponent<Text>().text);
        LanguageManager._instance.changeTextPart(this.gameObject);
    }

    void Update()
    {

    }
}
