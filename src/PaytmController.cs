using UnityEngine;

/// <summary>
/// Stand-in for the Paytm payment service: no payment app exists here, so every payment ends
/// unpaid and the coupon is not redeemed.
/// </summary>
public class PaytmController
{
    public static readonly PaytmController Instance = new PaytmController();

    public void Action_OpenPaytmForOffer(string couponCode, int couponValue)
    {
        Debug.Log("PaytmController : coupon " + couponCode + " (" + couponValue + ") : nothing was paid");
        Toast.Instance.ShowError("Payment not completed.");
    }
}
