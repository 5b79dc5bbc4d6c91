/*
 * Lets the player choose one of five languages: each button stores its index in the game data with
 * the custom-language flag set, saves, and reloads the splash scene. OnShow marks the stored
 * choice with the selected sprite, and GetPopupController hands Popup_Manager a controller wired
 * to this object's AnimPopup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AnimPopup))]
public class Popup_Lang : MonoBehaviour, IPopup
{
    public static Popup_Lang instance = null;
    [Tooltip("Selected spritate state for Btn")]
    public Sprite btnSelectedSprite;
    [Tooltip("Same logic order as in Localization Manager")]
    public Button[] btn_lang = new Button[5];
    PopupController popupController = new PopupController();

    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        for (int i = 0; i < 5; i++)
        {
            // Copying i into a new local gives each closure its own index; capturing i directly
            // would make every button pass 5 once the loop ends.
            int langIndex = i;
            btn_lang[i].onClick.AddListener(() => OnBtnClick(langIndex));
        }
    }

    void OnBtnClick(int index)
    {
        DataManager.Instance.GetGameData().n_userLangIndex = index;
        DataManager.Instance.GetGameData().b_userCustomLang = true;
        DataManager.Instance.Save();
        SceneManager.LoadScene("splashscreen_scene");
    }

    public PopupController GetPopupController()
    {
        popupController.SetAnimPopup(gameObject.GetComponent<AnimPopup>(), OnShow, OnHide);
        return popupController;
    }

    public void OnHide(bool backEvent)
    {

    }

    public void OnShow()
    {
        // A stored index outside 0..4 (for example -1) marks no button, and btn_lang is never
        // indexed out of range.
        if (DataManager.Instance.GetGameData().n_userLangIndex >= 0 &&
            DataManager.Instance.GetGameData().n_userLangIndex < 5)
        {
            btn_lang[DataManager.Instance.GetGameData().n_userLangIndex].image.sprite = btnSelectedSprite;
        }
    }
}
