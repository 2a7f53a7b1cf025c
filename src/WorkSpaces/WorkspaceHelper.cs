namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    using Microsoft.Practices.CompositeUI.SmartParts;

    /// <summary>
    /// Helper methods shared by the workspaces.
    /// </summary>
    public static class WorkspaceHelper
    {
        /// <summary>
        /// Merges into <paramref name="target"/> every property that <paramref name="source"/> holds at a
        /// non-default value, as its ShouldSerialize methods and DefaultValue attributes define it.
        /// </summary>
        /// <param name="target">The running default info that takes the values.</param>
        /// <param name="source">The info whose non-default values are copied.</param>
        /// <returns>The merged <paramref name="target"/>.</returns>
        public static T ApplyNonDefaultSmartPartInfo<T>(T target, T source) where T : ISmartPartInfo
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(source))
            {
                // An info's ShouldSerialize method, where it has one, decides over its DefaultValue
                // attribute (DockingSmartPartInfo.Office2007Theme relies on that).
                MethodInfo shouldSerialize = source.GetType().GetMethod("ShouldSerialize" + property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (!property.IsReadOnly && (shouldSerialize != null ? (bool)shouldSerialize.Invoke(source, null) : property.ShouldSerializeValue(source)))
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }

            return target;
        }
    }
}
