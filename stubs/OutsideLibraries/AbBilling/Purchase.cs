// Stand-in for the billing service that tells whether the full version is bought. It always
// answers unpaid; nothing outside the tests replaces it.
namespace AbBilling
{
    public interface IPurchaseState
    {
        bool IsBought(string productId);
    }

    public static class Purchase
    {
        public static IPurchaseState State { get; set; } = new UnpaidPurchaseState();

        public static bool IsBought(string productId)
        {
            return State.IsBought(productId);
        }

        private class UnpaidPurchaseState : IPurchaseState
        {
            public bool IsBought(string productId)
            {
                return false;
            }
        }
    }
}
