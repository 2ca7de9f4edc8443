// Stand-in for the Garvoria.LanguageLibrary localization helper: SetLang re-applies a form type's resources in a culture.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Garvoria.LanguageLibrary
{
    public static class SetLanguage
    {
        /// <summary>
        /// 把formType在cultureName语言下的资源按名称应用到窗体、控件和菜单项
        /// </summary>
        public static void SetLang(string cultureName, Form form, Type formType)
        {
            CultureInfo culture = new CultureInfo(cultureName);
            ComponentResourceManager resources = new ComponentResourceManager(formType);
            resources.ApplyResources(form, "$this", culture);
            ApplyControls(resources, form.Controls, culture);
            //右键菜单(窗体的ContextMenuStrip字段)
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ContextMenuStrip cms = field.FieldType == typeof(ContextMenuStrip) ? field.GetValue(form) as ContextMenuStrip : null;
                if (cms != null)
                {
                    resources.ApplyResources(cms, cms.Name, culture);
                    ApplyItems(resources, cms.Items, culture);
                }
            }
        }

        private static void ApplyControls(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control c in controls)
            {
                resources.ApplyResources(c, c.Name, culture);
                if (c is ToolStrip)
                    ApplyItems(resources, ((ToolStrip)c).Items, culture);
                ApplyControls(resources, c.Controls, culture);
            }
        }

        private static void ApplyItems(ComponentResourceManager resources, ToolStripItemCollection items, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name, culture);
                if (item is ToolStripDropDownItem)
                    ApplyItems(resources, ((ToolStripDropDownItem)item).DropDownItems, culture);
            }
        }
    }
}
