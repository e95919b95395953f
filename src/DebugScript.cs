/*
 * Debug tuning panel that mirrors global and player settings into sliders, labels and toggles.
 * Start reads the current values from GameManager.Instance.prefs, Player.Instance.playerPropertys
 * and GameSettings, so those instances must exist when it runs. Each Set method rewrites its label
 * and writes the value back to the same place it was read from. Speed and obstacle distance go
 * through GamePrefs setters that also save them to PlayerPrefs. The player values are only written
 * to the tuning asset.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugScript : MonoBehaviour {

    public Text speedField;
    public Slider speedSlider;

    public Text obstacleDistanceField;
    public Slider obstacleDistanceSlider;

    public Text velocityField;
    public Slider velocitySlider;

    public Text dragField;
    public Slider dragSlider;

    public Text secondaryVelocityField;
    public Slider secondaryVelocitySlider;

    public Text secondaryDragField;
    public Slider secondaryDragSlider;

    public Text secondaryVelocityRatioField;
    public Slider secondaryVelocityRatioSlider;

    public Text secondaryDelayField;
    public Slider secondaryDelaySlider;

    public Toggle showObstacles;

    public Toggle infiniteEnergy;

    // Use this for initialization
    void Start () {

        // If a slider's change event is hooked to one of the setters below, this assignment sends
        // the value back through that setter. Slider values are also clamped to each slider's own
        // min and max.
        speedSlider.value = GameManager.Instance.prefs.levelSpeed;
        speedField.text = "Speed = " + GameManager.Instance.prefs.levelSpeed;

        obstacleDistanceSlider.value = GameManager.Instance.prefs.obstacleDistance;
        obstacleDistanceField.text = "Obstacle Distance = " + GameManager.Instance.prefs.obstacleDistance;

        velocitySlider.value = Player.Instance.playerPropertys.velocityY;
        velocityField.text = "Push Up Velocity = " + Player.Instance.playerPropertys.velocityY;

        dragSlider.value = Player.Instance.playerPropertys.linearDrug;
        dragField.text = "Linear Drag = " + Player.Instance.playerPropertys.linearDrug;

        secondaryVelocitySlider.value = Player.Instance.playerPropertys.secondaryVelocity;
        secondaryVelocityField.text = "Secondary Velocity = " + Player.Instance.playerPropertys.secondaryVelocity;

        secondaryDragSlider.value = Player.Instance.playerPropertys.secondaryLinearDrag;
        secondaryDragField.text = "Secondary Drag = " + Player.Instance.playerPropertys.secondaryLinearDrag;

        secondaryVelocityRatioSlider.value = Player.Instance.playerPropertys.secondaryVelocityRatio;
        secondaryVelocityRatioField.text = "Secondary Ratio = " + Player.Instance.playerPropertys.secondaryVelocityRatio;

        secondaryDelaySlider.value = Player.Instance.playerPropertys.secondaryDelay;
        secondaryDelayField.text = "Secondary Delay = " + Player.Instance.playerPropertys.secondaryDelay;

        showObstacles.isOn = GameManager.Instance.prefs.showObstacles;

        infiniteEnergy.isOn = GameSettings.infiniteEnergy;
    }

    public void SetObstacleDistance(float distance)
    {
        obstacleDistanceField.text = "Obstacle Distance = " + distance;
        // This goes through the GamePrefs setter, which also saves the value to PlayerPrefs.
        GameManager.Instance.prefs.obstacleDistance = distance;
    }

    public void SetSecondaryDelay(float delay)
    {
        secondaryDelayField.text = "Secondary Delay = " + delay;
        // PlayerPropertys setters only assign the asset field, so this value and the other
        // secondary and player values are not saved to PlayerPrefs.
        Player.Instance.playerPropertys.secondaryDelay = delay;
    }

    public void SetSecondaryVelocityY(float velocityY)
    {
        secondaryVelocityField.text = "Secondary Velocity = " + velocityY;
        Player.Instance.playerPropertys.secondaryVelocity = velocityY;
    }
    public void SetScondaryLinealDrag(float drag)
    {
        secondaryDragField.text = "Secondary Drag = " + drag;
        Player.Instance.playerPropertys.secondaryLinearDrag = drag;
    }

    public void SetScondaryRatio(float ratio)
    {
        secondaryVelocityRatioField.text = "Secondary Ratio = " + ratio;
        Player.Instance.playerPropertys.secondaryVelocityRatio = ratio;
    }

    public void SetInfiniteEnergy(bool value)
    {
        // Only the GameSettings value changes here. GameManager copies it into its own static
        // infiniteEnergy in Awake.
        GameSettings.infiniteEnergy = value;
    }

    public void SetShowObstacles(bool value)
    {
        // The GamePrefs setter for showObstacles does not write to PlayerPrefs, unlike speed and
        // distance.
        GameManager.Instance.prefs.showObstacles = value; 
    }
    public void SetSpeed(float speed)
    {
        speedField.text = "Speed= " + speed;
        // The label drops the space before "=" that Start uses.
        GameManager.Instance.prefs.levelSpeed =speed;
    }

    public void SetVelocityY(float velocityY)
    {
        velocityField.text = "Push Up Velocity = " + velocityY;
        Player.Instance.playerPropertys.velocityY = velocityY;
    }
    public void SetLinearDrag(float drag)
    {
        dragField.text = "Linear Drag = " + drag;
        Player.Instance.playerPropertys.linearDrug = drag;
    }
}
