/*
 * Menu state machine checked in priority order: died, paused, start screen, then normal play.
 * Start freezes time and shows the menu; E or R begins play, P pauses, E resumes, R reloads scene
 * 0 and Escape quits. The static isDied, set through SetDied, switches to the death menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour
{
    public Text info;
    public GameObject pauseMenu;

    /// <summary>
    /// Static so SetDied needs no instance; they survive a scene reload, which is why OnRestart
    /// clears them.
    /// </summary>
    static bool isDied;
    static bool isPause;
    static bool isStart;

    void OnPause()
    {
        info.text = "Pause";
        isPause = true;
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
    }

    void OnDied()
    {
        info.text = "You Die";
        isDied = true;
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
    }

    void OnResume()
    {
        pauseMenu.SetActive(false);
        isPause = false;
        Time.timeScale = 1;
    }

    void OnRestart()
    {
        isPause = false;
        isDied = false;
        SceneManager.LoadScene(0);
        // timeScale is global and survives the reload; the new scene's Start sets it to 0 again
        // for the start screen.
        Time.timeScale = 1;
    }

    public static void SetDied()
    {
        isDied = true;
        Debug.Log("Died");

    }

    void Start()
    {
        info.text = "Start";
        pauseMenu.SetActive(true);
        isStart = true;
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (isDied)
        {
            // Runs every frame while dead, keeping time at 0 and the menu open.
            OnDied();
            if (Input.GetKey(KeyCode.R))
            {
                OnRestart();
            }
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else if (isPause)
        {
            OnPause();
            if (Input.GetKey(KeyCode.R))
            {
                OnRestart();
            }
            if (Input.GetKey(KeyCode.E))
            {
                OnResume();
            }
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else if (isStart)
        {
            // Clearing isStart moves later frames to the normal-play branch, where P pauses.
            if (Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.R))
            {
                OnResume();
                isStart = false;
            }
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else
        {
            if (Input.GetKey(KeyCode.P))
            {
                isPause = true;
                OnPause();
            }
        }
    }
}
