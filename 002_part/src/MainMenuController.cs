/*
 * Drives an animated 3D main menu. Two seconds after Start, iTween slides the title and option
 * labels into place in a staggered sequence, and taps are accepted only after the last tween calls
 * menuDidShow. A tap raycasts from the second camera; hitting the start or new-game button records
 * the chosen next step and slides the labels off screen, and menuDidHide then runs that step.
 * newRace clears stored positions and per-track points in PlayerPrefs.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MainMenuController : MonoBehaviour
{
    public GameObject labelTitle1;
    public GameObject labelTitle2;
    public GameObject labelNewRace;
    public GameObject labelContinue;
    public GameObject labelMoreGames;
    public Transform buttonStartGame;
    public Transform buttonNewGame;
    public Transform buttonMoreGames;
    public float animationSpeed;
    private RaycastHit raycastHit;
    private Ray ray;
    private Vector3 originalPosition;
    /// <summary>
    /// Written by checkTouchObject just before hideMenu, so menuDidHide knows which action to run
    /// once the labels are gone.
    /// </summary>
    private NextStatus nextStatus;
    /// <summary>
    /// Stays false until the show sequence ends and is cleared at the start of hideMenu, so taps
    /// made during either animation are ignored.
    /// </summary>
    private bool touchEnabled;
    public virtual void showMenu()
    {
        iTween.MoveTo(labelTitle1, new Hash {
            {"x", -3.25f},
            {"y", 7.25f},
            {"z", 9},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelTitle2, new Hash {
            {"x", 4},
            {"y", 4.5f},
            {"z", 9},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelNewRace, new Hash {
            {"x", 0},
            {"y", 0.5f},
            {"z", 9},
            {"delay", 0.2f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelContinue, new Hash {
            {"x", 0},
            {"y", -1.5f},
            {"z", 9},
            {"delay", 0.3f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        // This label has the longest delay, finishing at 0.4 + 0.2 = 0.6 seconds, so its
        // oncomplete marks the end of the whole show sequence.
        iTween.MoveTo(labelMoreGames, new Hash {
            {"x", 0},
            {"y", -3.5f},
            {"z", 9},
            {"delay", 0.4f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear},
            {"oncomplete", "menuDidShow"},
            {"oncompletetarget", gameObject}
        });
    }
    public virtual void menuDidShow()
    {
        touchEnabled = true;
    }

    public virtual void hideMenu()
    {
        touchEnabled = false;
        // Labels leave to x = -30 or 30, alternating sides, with the same y values as their shown
        // positions.
        iTween.MoveTo(labelTitle1, new Hash {
            {"x", -30},
            {"y", 7.25f},
            {"z", 9},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelTitle2, new Hash {
            {"x", 30},
            {"y", 4.5f},
            {"z", 9},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelNewRace, new Hash {
            {"x", -30},
            {"y", 0.5f},
            {"z", 9},
            {"delay", 0.2f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        iTween.MoveTo(labelContinue, new Hash {
            {"x", 30},
            {"y", -1.5f},
            {"z", 9},
            {"delay", 0.3f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear}
        });
        // As in showMenu, the last and longest-delayed tween reports the end of the hide sequence,
        // here through menuDidHide.
        iTween.MoveTo(labelMoreGames, new Hash {
            {"x", -30},
            {"y", -3.5f},
            {"z", 9},
            {"delay", 0.4f},
            {"time", 0.2f},
            {"islocal", true},
            {"easetype", iTween.EaseType.linear},
            {"oncomplete", "menuDidHide"},
            {"oncompletetarget", gameObject}
        });
    }
    public virtual void menuDidHide()
    {
        // Any other nextStatus value does nothing once the menu is hidden.
        if (nextStatus == NextStatus.continueRace)
        {
            startRace();
        }else if(nextStatus == NextStatus.newRace){
            newRace();
        }
    }
    public virtual void Start()
    {
        originalPosition = transform.position;
        // Invoke finds showMenu by name, so renaming that method would silently stop the menu from
        // appearing.
        Invoke("showMenu", 2);
        
    }
    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.BB10Player)
        {
            mobileTouchMonitor();
        }else {
            defaultTouchMonitor();
        }
    }
    public virtual void mobileTouchMonitor()
    {
        // Only the first touch in the array is examined: the break runs after it whether or not
        // that touch began this frame.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                checkTouchObject(touch.position);
            }
            break;
        }
    }
    public virtual void defaultTouchMonitor()
    {
        // GetMouseButtonDown is true only on the frame the button is pressed, so holding it
        // triggers a single check.
        if (Input.GetMouseButton(0) && Input.GetMouseButtonDown(0))
        {
            checkTouchObject(Input.mousePosition);
        }
    }

    public virtual void openGameOptions()
    {
    }
    public virtual void openSelectLevel()
    {
    }
    public virtual void startRace()
    {
        var currentTrack = PlayerPrefs.GetInt("CurrentTrack");
        // A missing key reads as 0, which is raised here to track 1.
        if (currentTrack <= 0)
        {
            currentTrack = 1;
        }
    }
    public virtual void resetPoints(string key)
    {
        // Writes key1 through key10, for example PlayerPointsTrack1 up to PlayerPointsTrack10, all
        // set to 0.
        for(var i = 0 ; i<10 ; i++){
            PlayerPrefs.SetInt(key+(i+1), 0);
        }
    }
    public virtual void newRace()
    {
        PlayerPrefs.SetInt("PlayerPosition", -1);
        PlayerPrefs.SetInt("Enemy0Position", -1);
        PlayerPrefs.SetInt("Enemy1Position", -1);
        PlayerPrefs.SetInt("Enemy2Position", -1);
        resetPoints("PlayerPointsTrack");
        resetPoints("Enemy0PointsTrack");
        resetPoints("Enemy1PointsTrack");
        resetPoints("Enemy2PointsTrack");
    }
    public virtual void checkTouchObject(Vector2 touchPoint)
    {
        if (touchEnabled)
        {
            // Indexes the second entry of Camera.allCameras, so at least two enabled cameras must
            // exist when a tap arrives.
            ray = Camera.allCameras[1].ScreenPointToRay(touchPoint);
            // This overload has no distance argument and casts to infinity, so multiplying the
            // direction by 10 does not limit its range.
            if(Physics.Raycast(ray.origin, ray.direction * 10, out raycastHit)){
                if(raycastHit.transform == buttonStartGame){
                    nextStatus = NextStatus.continueRace;
                    hideMenu();
                }else if(raycastHit.transform == buttonNewGame) {
                    nextStatus = NextStatus.newRace;
                    hideMenu();
                }else if(raycastHit.transform == buttonMoreGames) {
                }
            }
        }
    }
}
