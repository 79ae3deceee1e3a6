/*
 * Lets a PropertyGrid edit a keyed set of loose values instead of a class's properties. Settings
 * answers the grid's type-descriptor queries with one SettingPropertyDescriptor per entry, built
 * fresh each time the grid asks. Each descriptor reads and writes the Setting's value, or a
 * ComboBox's Text for choice entries, and offers the box's item texts as a fixed list.
 * CustomPropertyGrid shows a Settings through SelectedObject and, after each edit, calls the
 * edited entry's ValueChanged.
 */
namespace LanvoTor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// One entry of a CustomPropertyGrid: a value (a ComboBox stands for a choice among its
    /// items), its description, its category, and the handler told of each edit.
    /// </summary>
    public class Setting
    {
        public object Value;
        public string Description;
        public string Category;
        /// <summary>
        /// Called by CustomPropertyGrid after the grid has applied an edit; when null, nothing is
        /// called.
        /// </summary>
        public EventHandler ValueChanged;

        public Setting(object value, string description, string category, EventHandler valueChanged)
        {
            this.Value = value;
            this.Description = description;
            this.Category = category;
            this.ValueChanged = valueChanged;
        }
    }

    /// <summary>
    /// The entries of a CustomPropertyGrid by name, in the order they were first set; the grid
    /// shows each as a property labelled name + "Property".
    /// </summary>
    public class Settings : ICustomTypeDescriptor
    {
        private readonly Hashtable byName = new Hashtable();
        /// <summary>
        /// byName gives lookup by name; names keeps first-set order, which the grid's property list
        /// follows.
        /// </summary>
        private readonly ArrayList names = new ArrayList();

        public Setting this[string name]
        {
            // An unknown name returns null.
            get { return (Setting)this.byName[name]; }
            set
            {
                // Replacing an existing name keeps its original position; only a new name is
                // appended.
                if (!this.byName.ContainsKey(name))
                    this.names.Add(name);
                this.byName[name] = value;
            }
        }

        /// <summary>
        /// Counts distinct names, since setting a name again doesn't add to names.
        /// </summary>
        public int Count { get { return this.names.Count; } }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored and every entry is returned; because descriptors are
            // built anew on each call, a Setting replaced through the indexer shows the next time
            // the grid asks.
            PropertyDescriptor[] properties = new PropertyDescriptor[this.names.Count];
            for (int i = 0; i < properties.Length; i++)
                properties[i] = new SettingPropertyDescriptor((string)this.names[i], this[(string)this.names[i]]);
            return new PropertyDescriptorCollection(properties);
        }

        public PropertyDescriptorCollection GetProperties() { return this.GetProperties(null); }
        public AttributeCollection GetAttributes() { return AttributeCollection.Empty; }
        public string GetClassName() { return null; }
        public string GetComponentName() { return null; }
        public TypeConverter GetConverter() { return null; }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
        /// <summary>
        /// The grid passes this Settings back as the component; the descriptors ignore it and use
        /// their own Setting.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }

    /// <summary>
    /// Shows one Setting. A ComboBox value is shown and edited through its Text (a PropObject),
    /// offering its items; any other value is shown and edited as itself.
    /// </summary>
    internal class SettingPropertyDescriptor : PropertyDescriptor
    {
        public readonly Setting Setting;
        private readonly PropObject choice;

        /// <summary>
        /// A setting named Port appears as PortProperty, grouped under its Category and with its
        /// Description in the grid's help area.
        /// </summary>
        public SettingPropertyDescriptor(string name, Setting setting)
            : base(name + "Property", new Attribute[] { new CategoryAttribute(setting.Category), new DescriptionAttribute(setting.Description) })
        {
            this.Setting = setting;
            // Decided once here: a Setting whose Value becomes a ComboBox later is still handled
            // as a plain value.
            if (setting.Value is ComboBox)
                this.choice = new PropObject("Text", setting.Value);
        }

        public override Type ComponentType { get { return typeof(Settings); } }
        public override bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Choice entries and null values report string; anything else reports its runtime type,
        /// which picks the grid's default editor for it.
        /// </summary>
        public override Type PropertyType { get { return this.choice != null ? typeof(string) : (this.Setting.Value == null ? typeof(string) : this.Setting.Value.GetType()); } }

        public override TypeConverter Converter
        {
            // For a choice, a ChoiceConverter over the same ComboBox turns the property into a
            // drop-down of its item texts.
            get { return this.choice != null ? new ChoiceConverter((ComboBox)this.choice.obj) : base.Converter; }
        }

        public override object GetValue(object component)
        {
            // Reads the ComboBox's Text through the PropObject's property.
            return this.choice != null ? this.choice.Property.GetValue(this.choice.obj, null) : this.Setting.Value;
        }

        public override void SetValue(object component, object value)
        {
            // Setting a ComboBox's Text to one of its items' text also selects that item, so the
            // grid's pick updates the box's selection; plain values replace the Setting's own
            // Value.
            if (this.choice != null)
                this.choice.Property.SetValue(this.choice.obj, value, null);
            else
                this.Setting.Value = value;
        }

        /// <summary>
        /// With no reset and ShouldSerializeValue false, the grid never offers a reset and never
        /// shows a value in bold as changed.
        /// </summary>
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        private class ChoiceConverter : StringConverter
        {
            private readonly ComboBox combo;
            public ChoiceConverter(ComboBox combo) { this.combo = combo; }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
            /// <summary>
            /// Exclusive: the user can only pick from the list, not type another text.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                ArrayList items = new ArrayList();
                // GetItemText gives each item's displayed text, the same string the box's Text
                // holds when that item is selected.
                foreach (object item in this.combo.Items)
                    items.Add(this.combo.GetItemText(item));
                return new StandardValuesCollection(items);
            }
        }
    }

    /// <summary>
    /// A PropertyGrid over a Settings collection; each edit is handed to the edited Setting's
    /// handler with the grid's PropertyValueChangedEventArgs.
    /// </summary>
    public class CustomPropertyGrid : PropertyGrid
    {
        private Settings settings;

        public Settings Settings
        {
            get { return this.settings; }
            set
            {
                this.settings = value;
                // Assigning SelectedObject makes the grid query Settings through
                // ICustomTypeDescriptor, so the property and the grid always name the same object.
                this.SelectedObject = value;
            }
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            // The base raises PropertyValueChanged first, so grid-level subscribers run before the
            // entry's handler.
            base.OnPropertyValueChanged(e);
            // Any item not described by a SettingPropertyDescriptor is skipped.
            SettingPropertyDescriptor descriptor = e.ChangedItem.PropertyDescriptor as SettingPropertyDescriptor;
            if (descriptor != null && descriptor.Setting.ValueChanged != null)
                descriptor.Setting.ValueChanged(this, e);
        }
    }
}
