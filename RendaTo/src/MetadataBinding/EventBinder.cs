using System;
namespace MetadataBinding
{
    internal class EventBinder
    {
        internal delegate void BindingHandler(object o);
        internal static System.Reflection.Module ModuleHandle;
        static EventBinder()
        {
            ModuleHandle = typeof(EventBinder).Assembly.ManifestModule;
        }
        internal static void WireEvents(int typemdt)
        {
            // Adds the table prefix so the row number becomes a metadata token ResolveType
            // accepts.
            Type type = ModuleHandle.ResolveType(33554432 + typemdt);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo fieldInfo = fields[i];
                // Each field's method is found by its own token offset, so field and method must
                // stay aligned.
                System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)ModuleHandle.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                // Fields are static, so the target is null.
                fieldInfo.SetValue(null, System.Delegate.CreateDelegate(type, methodInfo));
            }
        }
    }

}
