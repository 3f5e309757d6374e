// Stand-ins for the product's protection hooks, which have nothing to do here: each does
// nothing.
public static class YC8OC9ybnMTkLRMSm4
{
    public static class w
    {
        public static void eq() { }
    }
}

public static class Logic
{
    public static void Tuning() { }
}

public static class ProtectionRuntime
{
    public static void Initialize() { }
}
