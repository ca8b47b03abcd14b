// Stand-in for the app store: every purchase is answered unpaid; only a test's own call marks a product paid.
using System.Collections.Generic;

public static class AppStore
{
    public static readonly HashSet<string> paidProducts = new HashSet<string>();

    public static bool Purchase(string productId)
    {
        return paidProducts.Contains(productId);
    }
}
