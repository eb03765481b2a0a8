// Stand-in of Boo.Lang's RuntimeServices, which NuGet doesn't serve: only SetProperty, which the
// scripts call to switch a component on.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Sets the named property of target by reflection and returns the value.</summary>
        public static object SetProperty(object target, string name, object value)
        {
            target.GetType().GetProperty(name).SetValue(target, value);
            return value;
        }
    }
}
