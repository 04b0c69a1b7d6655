/*
 * Drives the main menu. On start it switches to menu audio and restores normal time, then either
 * opens level selection when coming back from a game or just shows the chosen car. The public
 * methods switch between the level selection and garage views by moving the camera, toggling
 * panels and turning the blur on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    [SerializeField] private MobileBlur blur;

    [SerializeField] private GameObject playBtnPanel;
    [SerializeField] private Transform menuCamPoint;
    [SerializeField] private Transform garageCamPoint;
    [SerializeField] private Camera cam;

    [SerializeField] private GameObject[] cars;

    private int selectedCarIndex;

    private void Start()
    {
        AudioManager.Instance.Menu();

        // Without this, a game that was left paused or slowed would carry that time scale into the
        // menu.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }

        if (PlayerStats.IsTransitionToMenuFromGame())
        {
            OpenLevelSelection();
        }
        else
        {
            SetSelectedCar();
        }
    }

    public void OpenLevelSelection()
    {
        blur.enabled = true;
        UIManager.Instance.HidePanel("Play Button Panel");
        UIManager.Instance.ShowPanel("Levels Selection Panel");

        SetSelectedCar();

        // An interstitial ad is shown every time level selection opens this way, including on
        // return from a game.
        AdsManager.Instance.ShowInterstitial();
    }

    public void ToLevelSelection()
    {
        cam.transform.position = menuCamPoint.position;
        cam.transform.rotation = menuCamPoint.rotation;

        UIManager.Instance.HidePanel("Garage Panel");
        UIManager.Instance.ShowPanel("Levels Selection Panel");

        blur.enabled = true;

        SetSelectedCar();
    }

    public void ToGarageScene()
    {
        cam.transform.position = garageCamPoint.position;
        cam.transform.rotation = garageCamPoint.rotation;

        UIManager.Instance.ShowPanel("Garage Panel");
        UIManager.Instance.HidePanel("Levels Selection Panel");

        blur.enabled = false;
    }

    private void SetSelectedCar()
    {
        // selectedCarIndex starts at 0, so when the stored car is 0 no car is toggled, and
        // whichever car is active in the scene at the start stays shown.
        if (selectedCarIndex != PlayerStats.SelectedCar)
        {
            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].SetActive(false);
            }

            selectedCarIndex = PlayerStats.SelectedCar;
            cars[selectedCarIndex].SetActive(true);
        }
    }
}
