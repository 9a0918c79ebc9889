namespace Obrotia.WashAndGo.BuyForms
{
    public static class CheckInitAuto
    {
        /// <summary>
        /// Sent to the shop with a purchase. A stored "Affiliate" setting replaces this default.
        /// </summary>
        public static string affiliate = "washandgo";
    }
}
