/*
 * Keeps the player's name, country and age in PlayerPrefs and mirrors them into UI texts, filling
 * in a fixed default for any value left empty. Start schedules ShowLoginDlg one second later,
 * which marks the login key as done and loads or seeds all three values. Name, Country and
 * riderAge store edited values, and Escape or crossBtn hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginInfo : MonoBehaviour
{
    public GameObject loginDlg;
    public Text playerName;
    public Text playerNameAtMenu;
    public Text countryName;
    public Text Age;
    public static LoginInfo instance;

    void Start()
    {
        // Invoke looks the method up by its string name, so renaming ShowLoginDlg would stop this
        // call without a compile error.
        Invoke("ShowLoginDlg", 1f);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (loginDlg.activeSelf)
            {
                loginDlg.SetActive(false);
            }
        }

    }

    public void showLOginDlgBtn()
    {

    }

    public void ShowLoginDlg()
    {
        if (PlayerPrefs.GetString("login") != "done")
        {
            PlayerPrefs.SetString("login", "done");
        }

        if (PlayerPrefs.GetString("playerNamee").Length != 0)
        {
            // The chained assignment puts the same stored name on both the dialog label and the
            // menu label.
            playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee");
        }
        else
        {
            // Reached when the stored name is empty or missing; the default is shown and also
            // stored, so later reads take the first branch.
            playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee", "游客");
            PlayerPrefs.SetString("playerNamee", "游客");
        }

        if (PlayerPrefs.GetString("countryNamee").Length != 0)
        {
            countryName.text = PlayerPrefs.GetString("countryNamee");
        }
        else
        {
            countryName.text = PlayerPrefs.GetString("countryNamee", "America");
            PlayerPrefs.SetString("countryNamee", "America");
        }

        if (PlayerPrefs.GetString("playerAge").Length != 0)
        {
            Age.text = PlayerPrefs.GetString("playerAge");
        }
        else
        {
            Age.text = PlayerPrefs.GetString("playerAge", "0");
            PlayerPrefs.SetString("playerAge", "0");
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void Name(string name)
    {
        // Empty input stores the default name instead of keeping the previous one. Country does
        // the same with America and also treats null as empty; riderAge uses 0 and stores any text
        // without checking that it is a number.
        if (name.Length != 0)
        {
            PlayerPrefs.SetString("playerNamee", name);
        }
        else
        {
            PlayerPrefs.SetString("playerNamee", "游客");
        }

        playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee");
    }

    public void Country(string namee)
    {
        if (!string.IsNullOrEmpty(namee))
        {
            PlayerPrefs.SetString("countryNamee", namee);
        }

        else
        {
            PlayerPrefs.SetString("countryNamee", "America");
        }
        countryName.text = PlayerPrefs.GetString("countryNamee");
    }

    public void riderAge(string age)
    {
        if (age.Length != 0)
        {
            PlayerPrefs.SetString("playerAge", age);
        }
        else
        {
            PlayerPrefs.SetString("playerAge", "0");
        }
        Age.text = PlayerPrefs.GetString("playerAge");
    }
    public void crossBtn()
    {
        loginDlg.SetActive(false);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
}
