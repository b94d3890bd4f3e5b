/*
 * Turns on-screen buttons, keyboard axes and device tilt into driving inputs, and shows the
 * control layout chosen in the saved settings. Update only computes the tilt steering value when
 * steerType is 1. The steer, throttle, reverse, throttleReverse and brake properties combine
 * button states with Unity input axes each time they are read. While the HUD is in End or Pause
 * they return 0, except brake, which returns full braking. mUpdate runs in Start and re-reads the
 * settings only when it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : CustomUnitySingleton<GameController>
{
    public GameObject[] leftControls;
    public GameObject[] rightControls;
    public GameObject[] arrowGameObjects;
    public IsPressedButton[] leftSteerButtons;
    public IsPressedButton[] rightSteerButtons;
    public IsPressedButton[] throttleButtons;
    public IsPressedButton[] brakeButtons;
    private const float STEER_MIN = 0.2f;
    private const float STEER_MAX = 1.0f;

    float tiltAxis;

    /// <summary>
    /// This calibration offset is subtracted from the raw acceleration. Nothing here assigns it, so
    /// it stays zero.
    /// </summary>
    Vector3 zeroAc = Vector3.zero;
    Vector3 curAc = Vector3.zero;
    float steerInputAccelerometer = 0.0f;
    float sensH = 2.0f;
    float smooth = 0.05f;
    float deadZone = 0.12f;

    void Start()
    {
        mUpdate();
    }

    void Update()
    {
        if (DataManager.Instance.persistentObject.steerType == 1)
        {
            // The Lerp factor is deltaTime / 0.05, so at 60 fps it closes about a third of the gap
            // each frame. Frames longer than 50 ms push the factor past 1, and Lerp then jumps
            // straight to the reading.
            curAc = Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime / smooth);
            // sensH doubles the x tilt, so an x of 0.5 or more already saturates at ±1.
            tiltAxis = Mathf.Clamp(curAc.x * sensH, -1.0f, 1.0f);
            // Tilt within ±deadZone reads as zero. Beyond it the range is stretched back toward ±1,
            // so 0.56 gives (0.56 - 0.12) / 0.88 = 0.5 and -0.56 gives -0.5.
            if (Mathf.Abs(tiltAxis) < deadZone)
            {
                steerInputAccelerometer = 0.0f;
            }
            else if (tiltAxis >= 0f)
            {
                steerInputAccelerometer = (tiltAxis - deadZone) / (1f - deadZone);
            }
            else
            {
                steerInputAccelerometer = (tiltAxis + deadZone) / (1f - deadZone);
            }
        }
        else steerInputAccelerometer = 0.0f;
    }

    public void mUpdate()
    {
        leftControls[0].SetActive(DataManager.Instance.persistentObject.steerPosition == 0);
        rightControls[0].SetActive(DataManager.Instance.persistentObject.steerPosition == 1);
        // The final visibility comes from these four lines: index 0 on the chosen side for button
        // steering, index 1 for tilt, and both hidden on the other side.
        leftControls[0].SetActive(DataManager.Instance.persistentObject.steerType == 0 && DataManager.Instance.persistentObject.steerPosition == 0);
        leftControls[1].SetActive(DataManager.Instance.persistentObject.steerType == 1 && DataManager.Instance.persistentObject.steerPosition == 0);
        rightControls[0].SetActive(DataManager.Instance.persistentObject.steerType == 0 && DataManager.Instance.persistentObject.steerPosition == 1);
        rightControls[1].SetActive(DataManager.Instance.persistentObject.steerType == 1 && DataManager.Instance.persistentObject.steerPosition == 1);

        // The arrow objects show only with button steering.
        for (int i = 0; i < arrowGameObjects.Length; i++)
        {
            arrowGameObjects[i].SetActive(DataManager.Instance.persistentObject.steerType == 0);
        }
    }

    public float steer
    {
        get
        {
            if (CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.End &&
                CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.Pause)
            {
                var btnValue = 0.0F;

                foreach (var l in leftSteerButtons)
                {
                    btnValue -= l.isPressed ? 1 : 0;
                }

                foreach (var r in rightSteerButtons)
                {
                    btnValue += r.isPressed ? 1 : 0;
                }

                // Tilt, buttons (each left -1, each right +1) and the Horizontal axis are summed
                // and clamped to [-1, 1], then scaled by 0.2 + 0.8 * steerSensitivity. At the
                // default sensitivity of 0.5, full lock becomes 0.6.
                return Mathf.Clamp(steerInputAccelerometer+btnValue + Input.GetAxis("Horizontal"), -1.0f, 1.0f) * (STEER_MIN + (STEER_MAX - STEER_MIN) * DataManager.Instance.persistentObject.steerSensitivity);
            }

            return 0;
        }
    }

    public float throttle
    {
        get
        {
            if (CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.End &&
                CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.Pause)
            {
                var btnValue = 0.0F;

                foreach (var l in throttleButtons)
                {
                    btnValue += l.isPressed ? 1 : 0;
                }

                // Any pressed throttle button or a positive Vertical axis gives 1. Clamp01 caps
                // several presses, so the result is 0 or 1.
                return
                    Mathf.Clamp01(btnValue + (Input.GetAxis("Vertical") > 0 ? 1 : 0));
            }

            return 0;
        }
    }

    public float reverse
    {
        get
        {
            if (CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.End &&
                CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.Pause)
            {
                var btnValue = 0.0F;

                foreach (var l in brakeButtons)
                {
                    btnValue += l.isPressed ? 1 : 0;
                }

                // Works like throttle, using the brake buttons and a negative Vertical axis.
                return
                    Mathf.Clamp01(btnValue + (Input.GetAxis("Vertical") < 0 ? 1 : 0));
            }

            return 0;
        }
    }

    public float throttleReverse
    {
        get
        {
            if (CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.End &&
                CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.Pause)
            {
                var btnValue = 0.0F;

                foreach (var l in throttleButtons)
                {
                    btnValue += l.isPressed ? 1 : 0;
                }

                foreach (var r in brakeButtons)
                {
                    btnValue -= r.isPressed ? 1 : 0;
                }

                // Throttle counts +1 and brake -1, so pressing both gives 0.
                return
                    Mathf.Clamp(btnValue +
                                (Input.GetAxis("Vertical") > 0 ? 1 : 0) -
                                (Input.GetAxis("Vertical") < 0 ? 1 : 0), -1.0f, 1.0f);
            }

            return 0;
        }
    }

    public float brake
    {
        get
        {
            if (CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.End &&
                CustomUnitySingleton<GameHud>.Instance.currentState != GameHud.ParkingState.Pause)
            {
                var btnValue = 0.0F;

                foreach (var r in brakeButtons)
                {
                    btnValue += r.isPressed ? 1 : 0;
                }

                return Mathf.Clamp01(btnValue + (Input.GetAxis("Vertical") < 0 ? 1 : 0));
            }
            else
            {
                // Outside play the car is held with full brake, while the other inputs drop to 0.
                return 1;
            }
        }
    }

    public float handBrake
    {
        // Read from the Space key whatever the HUD state.
        get { return Input.GetKey(KeyCode.Space) ? 1 : 0; }
    }
}
