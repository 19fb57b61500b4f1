// Replacement for the vendor's payment engine: the payment providers it offers.
namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    public enum ExternalAccessoryType
    {
        NONE = 0,
        None = NONE,
        Undefined = 1,
        /// <summary>The payment terminal (PED).</summary>
        AltaPay = 2,
        /// <summary>The payment app on the phone (PIS).</summary>
        PaymentApp = 3
    }
}
