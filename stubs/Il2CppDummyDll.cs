// Stand-in for the Il2CppDummyDll attributes (Token, FieldOffset, Address) that a dump of the built
// game leaves on its types and members, and for AOT's MonoPInvokeCallback: markers only.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)] public class TokenAttribute : Attribute { public string Token; }
    [AttributeUsage(AttributeTargets.Field)] public class FieldOffsetAttribute : Attribute { public string Offset; }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)] public class AddressAttribute : Attribute { public string RVA; public string Offset; public string VA; public string Slot; }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)] public class MonoPInvokeCallbackAttribute : Attribute { }
}
