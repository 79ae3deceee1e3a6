/*
 * Dialog that shows a filter's configuration entries in a property grid and writes each edit
 * straight back into the FilterSettings object it was given. The settings constructor copies every
 * entry into a grid Settings collection under the same name and attaches PropertyGridValueChanged
 * to each one. That handler maps the changed grid item back to its entry by label. Because edits
 * land in the shared object as they happen, closing with Cancel does not undo them.
 */
namespace Management
{
    using LanvoTor;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FilterConfigWindow : Form
    {
        private Container components;
        private FilterSettings currentFilter;
        private GroupBox groupBox1;
        private CustomPropertyGrid propGridFilterSettings;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Builds only the controls: currentFilter stays null, the grid gets no settings and
        /// PropertyGridValueChanged is never attached.
        /// </summary>
        public FilterConfigWindow()
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public FilterConfigWindow(FilterSettings settings)
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.currentFilter = settings;
                Settings settings2 = new Settings();
                EventHandler handler = new EventHandler(this.PropertyGridValueChanged);
                foreach (ConfigSetting setting in settings.settings.Values)
                {
                    settings2[setting.name] = new Setting(setting.value, setting.text, "Form", handler);
                }
                this.propGridFilterSettings.Settings = settings2;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The return inside try still runs the finally, so base.Dispose(true) follows
            // components.Dispose on the disposing path.
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        private void FilterConfigWindow_Load(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.propGridFilterSettings = new CustomPropertyGrid();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.propGridFilterSettings);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x110, 0x149);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            this.propGridFilterSettings.Location = new System.Drawing.Point(6, 0x13);
            this.propGridFilterSettings.Name = "propGridFilterSettings";
            this.propGridFilterSettings.Size = new System.Drawing.Size(260, 300);
            this.propGridFilterSettings.TabIndex = 3;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(0x74, 0x179);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(0x56, 0x17);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(0xd0, 0x179);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(0x4c, 0x17);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x128, 0x19c);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.groupBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FilterConfigWindow";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterConfigWindow";
            base.TopMost = true;
            base.Load += new System.EventHandler(this.FilterConfigWindow_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void PropertyGridValueChanged(object s, EventArgs e)
        {
            PropertyValueChangedEventArgs args = (PropertyValueChangedEventArgs) e;
            Debug.WriteLine("changed occured for: " + args.ChangedItem.Label);
            // The grid label is expected to be the setting key with "Property" added, so
            // "PortProperty" gives the key "Port"; every occurrence of "Property" is removed.
            string key = args.ChangedItem.Label.Replace("Property", "");
            Debug.WriteLine("which is a: " + ((ConfigSetting) this.currentFilter.settings[key]).value.GetType());
            // For a ComboBox value, FindString picks the first item whose text starts with the new
            // value, ignoring case, and a miss gives index -1, which clears the selection. Any
            // other value is replaced by the grid's new value.
            if (((ConfigSetting) this.currentFilter.settings[key]).value.GetType().ToString().CompareTo("System.Windows.Forms.ComboBox") == 0)
            {
                Debug.WriteLine("its a combo");
                ConfigSetting setting = (ConfigSetting) this.currentFilter.settings[key];
                Debug.WriteLine("the value: " + args.ChangedItem.Value);
                int num = ((ComboBox) setting.value).FindString(args.ChangedItem.Value.ToString());
                Debug.WriteLine("Index: " + num);
                ((ComboBox) setting.value).SelectedIndex = num;
            }
            else
            {
                Debug.WriteLine("Not combo");
                ((ConfigSetting) this.currentFilter.settings[key]).value = args.ChangedItem.Value;
            }
        }
    }
}
