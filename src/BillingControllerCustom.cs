/*
 * Handles crystal-pack purchases on top of the base billing controller. A click computes the
 * crystal total the player would have after the selected pack and stores it in int01. It then
 * hides the success and failure panels, shows the @finally panel and calls the base click handler.
 * Success credits the pack through the game manager and shows the success panel, Failure shows the
 * failure panel, and Finally hides the @finally panel; any panel left unassigned is skipped.
 */
using UnityEngine;
using Cross.Android;
using Cross;

public class BillingControllerCustom : BillingController
{
    /// <summary>
    /// Crystals per pack for diamond1 to diamond5; both switches read these, so the projected total
    /// and the credited amount match.
    /// </summary>
    const int crystalValue1  =   150;
    const int crystalValue2  =   450;
    const int crystalValue3  =  1000;
    const int crystalValue4  =  2600;
    const int crystalValue5  =  5700;


    [SerializeField]
    MyGameManager gameManager;
    [SerializeField]
    GameObject success;
    [SerializeField]
    GameObject failure;
    [SerializeField]
    GameObject @finally;

    public override void Success(JsonOperation jo)
    {
        // An id outside diamond1 to diamond5 credits nothing but still shows the success panel.
        switch (this.billingProductId)
        {
            case BillingProductId.diamond1:
                gameManager.CrystalValueChenge(crystalValue1, transform.position, 3);
                break;
            case BillingProductId.diamond2:
                gameManager.CrystalValueChenge(crystalValue2, transform.position, 5);
                break;
            case BillingProductId.diamond3:
                gameManager.CrystalValueChenge(crystalValue3, transform.position, 7);
                break;
            case BillingProductId.diamond4:
                gameManager.CrystalValueChenge(crystalValue4, transform.position, 9);
                break;
            case BillingProductId.diamond5:
                gameManager.CrystalValueChenge(crystalValue5, transform.position, 12);
                break;
        }
        if (this.success == null)
            return;
        this.success.SetActive(true);
    }

    public override void Failure(JsonOperation jo)
    {
        if (this.failure == null)
            return;
        this.failure.SetActive(true);
    }

    public override void Finally(JsonOperation jo)
    {
        if (this.@finally == null)
            return;
        this.@finally.SetActive(false);
    }

    /// <summary>
    /// Public entry point, so a UI event can reach the protected override below.
    /// </summary>
    public void OnClickExecuteSend()
    {
        this.OnClickExecute();
    }

    protected override void OnClickExecute()
    {
        var crystalValue = gameManager.crystal;
        string StringCrystalValue = crystalValue.ToString();
        // Goes through the value's text to get an int: 300 crystals with diamond2 becomes 300 +
        // 450 = 750; int.Parse throws if the text is not a plain integer in int range.
        int IntcrystalValue = int.Parse(StringCrystalValue);
        switch (this.billingProductId)
        {
            case BillingProductId.diamond1:
                IntcrystalValue += crystalValue1;
                break;
            case BillingProductId.diamond2:
                IntcrystalValue += crystalValue2;
                break;
            case BillingProductId.diamond3:
                IntcrystalValue += crystalValue3;
                break;
            case BillingProductId.diamond4:
                IntcrystalValue += crystalValue4;
                break;
            case BillingProductId.diamond5:
                IntcrystalValue += crystalValue5;
                break;
        }
        int01 = IntcrystalValue;
        if (this.success != null)
            this.success.SetActive(false);
        if (this.failure != null)
            this.failure.SetActive(false);
        if (this.@finally != null)
            this.@finally.SetActive(true);
        base.OnClickExecute();
    }
}
