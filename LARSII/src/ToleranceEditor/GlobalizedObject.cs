/*
 * Lets a property grid show names taken from the language files. A property marked with
 * PropertyGridAttribute is shown under the caption for its key, and GlobalizedCategoryAttribute
 * turns a category key into its caption. When the grid asks GlobalizedObject for its properties,
 * each one comes back wrapped in GlobalizedPropertyDescriptor. The wrapper passes reads and writes
 * through to the real descriptor and changes only DisplayName. That caption is looked up again on
 * every read of DisplayName.
 */
using System;
using System.ComponentModel;
using LARSII.Language;

namespace LARSII.ToleranceEditor
{
    /// <summary>
    /// Names a property in a property grid by a caption key of the language files.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyGridAttribute : Attribute
    {
        public PropertyGridAttribute(string captionKey)
        {
            this.CaptionKey = captionKey;
        }

        public string CaptionKey { get; private set; }
    }

    /// <summary>
    /// A property grid category whose name is a caption key of the language files.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GlobalizedCategoryAttribute : CategoryAttribute
    {
        public GlobalizedCategoryAttribute(string captionKey) : base(captionKey)
        {
        }

        /// <summary>
        /// The base attribute passes the key given to the constructor here when Category is read; a
        /// null result makes it fall back to the key itself.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return LanguageHelper.GetCaption(value);
        }
    }

    /// <summary>
    /// Base of objects shown in a property grid: each property carrying a PropertyGridAttribute
    /// is shown under the caption of its key in the current language.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Passing true reads the reflected properties directly instead of going through this
            // ICustomTypeDescriptor again, which would otherwise recurse back into this method.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this, attributes, true);
            PropertyDescriptor[] globalized = new PropertyDescriptor[properties.Count];
            for (int i = 0; i < properties.Count; i++)
            {
                // Every property is wrapped, not only marked ones; an unmarked property keeps its
                // inner display name.
                globalized[i] = new GlobalizedPropertyDescriptor(properties[i]);
            }
            return new PropertyDescriptorCollection(globalized);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // An empty filter array means no properties are filtered out.
            return this.GetProperties(new Attribute[0]);
        }

        /// <summary>
        /// These members pass true for the same reason as GetProperties, so that no call recurses
        /// back into this object.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// The grid reads and writes values on this object itself.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        private class GlobalizedPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;

            /// <summary>
            /// The base constructor copies the inner descriptor's name and attributes, and the
            /// wrapper then forwards every value operation to it.
            /// </summary>
            public GlobalizedPropertyDescriptor(PropertyDescriptor inner) : base(inner)
            {
                this.inner = inner;
            }

            public override string DisplayName
            {
                get
                {
                    PropertyGridAttribute caption = (PropertyGridAttribute)this.inner.Attributes[typeof(PropertyGridAttribute)];
                    // For example, a key of "pageTerminal" shows whatever GetCaption returns for
                    // it; a property with no attribute shows the inner descriptor's DisplayName.
                    return caption != null ? LanguageHelper.GetCaption(caption.CaptionKey) : this.inner.DisplayName;
                }
            }

            public override Type ComponentType { get { return this.inner.ComponentType; } }
            public override bool IsReadOnly { get { return this.inner.IsReadOnly; } }
            public override Type PropertyType { get { return this.inner.PropertyType; } }
            public override bool CanResetValue(object component) { return this.inner.CanResetValue(component); }
            public override object GetValue(object component) { return this.inner.GetValue(component); }
            public override void ResetValue(object component) { this.inner.ResetValue(component); }
            public override void SetValue(object component, object value) { this.inner.SetValue(component, value); }
            public override bool ShouldSerializeValue(object component) { return this.inner.ShouldSerializeValue(component); }
        }
    }
}
