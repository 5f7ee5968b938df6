using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

public class HUDController : MonoBehaviour
{
    public Image healthSlider;
    public Image staminaSlider;

    private vThirdPersonMotor cntrl;

    private void Awake()
    {
        cntrl = FindObjectOfType(typeof(vThirdPersonMotor)) as vThirdPersonMotor;
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Each frame, the bar moves a fraction of the way toward current/max, so it eases toward
        // the value instead of jumping.
        healthSlider.fillAmount = Mathf.Lerp(healthSlider.fillAmount, cntrl.currentHealth / cntrl.maxHealth, 1 * Time.deltaTime); //Lerp for smooth value
        staminaSlider.fillAmount = Mathf.Lerp(staminaSlider.fillAmount, cntrl.currentStamina / cntrl.maxStamina, 1 * Time.deltaTime); //Lerp for smooth value
    }
}
