using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace ADO_in_Code_to_Modify_DB
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmMain : System.Windows.Forms.Form
    {

        internal virtual System.Windows.Forms.DataGridView dgCustomers
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _dgCustomers;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _dgCustomers = value;
            }
        }
        private System.Windows.Forms.DataGridView _dgCustomers;
        internal virtual System.Windows.Forms.MenuStrip MenuStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MenuStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MenuStrip1 = value;
            }
        }
        private System.Windows.Forms.MenuStrip _MenuStrip1;
        internal virtual System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FileToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FileToolStripMenuItem = value;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _FileToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ExitToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_ExitToolStripMenuItem != null)
                {
                    _ExitToolStripMenuItem.Click -= new System.EventHandler(this.mnuExit_Click);
                }
                _ExitToolStripMenuItem = value;
                if (_ExitToolStripMenuItem != null)
                {
                    _ExitToolStripMenuItem.Click += new System.EventHandler(this.mnuExit_Click);
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _ExitToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem SaveChangesToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SaveChangesToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_SaveChangesToolStripMenuItem != null)
                {
                    _SaveChangesToolStripMenuItem.Click -= new System.EventHandler(this.mnuSave_Click);
                }
                _SaveChangesToolStripMenuItem = value;
                if (_SaveChangesToolStripMenuItem != null)
                {
                    _SaveChangesToolStripMenuItem.Click += new System.EventHandler(this.mnuSave_Click);
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _SaveChangesToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _HelpToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _HelpToolStripMenuItem = value;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _HelpToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem FeaturesToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FeaturesToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_FeaturesToolStripMenuItem != null)
                {
                    _FeaturesToolStripMenuItem.Click -= new System.EventHandler(this.mnuFeatures_Click);
                }
                _FeaturesToolStripMenuItem = value;
                if (_FeaturesToolStripMenuItem != null)
                {
                    _FeaturesToolStripMenuItem.Click += new System.EventHandler(this.mnuFeatures_Click);
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _FeaturesToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem DeleteRecordToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _DeleteRecordToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_DeleteRecordToolStripMenuItem != null)
                {
                    _DeleteRecordToolStripMenuItem.Click -= new System.EventHandler(this.mnuDelete_Click);
                }
                _DeleteRecordToolStripMenuItem = value;
                if (_DeleteRecordToolStripMenuItem != null)
                {
                    _DeleteRecordToolStripMenuItem.Click += new System.EventHandler(this.mnuDelete_Click);
                }
            }
        }
        private System.Windows.Forms.ToolStripMenuItem _DeleteRecordToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            dgCustomers = new System.Windows.Forms.DataGridView();
            MenuStrip1 = new System.Windows.Forms.MenuStrip();
            FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DeleteRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SaveChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            ((System.ComponentModel.ISupportInitialize)dgCustomers).BeginInit();
            MenuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            //dgCustomers
            //
            dgCustomers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            dgCustomers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dgCustomers.Location = new System.Drawing.Point(0, 24);
            dgCustomers.Name = "dgCustomers";
            dgCustomers.Size = new System.Drawing.Size(733, 276);
            dgCustomers.TabIndex = 0;
            //
            //MenuStrip1
            //
            MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            FileToolStripMenuItem,
            HelpToolStripMenuItem});
            MenuStrip1.Location = new System.Drawing.Point(0, 0);
            MenuStrip1.Name = "MenuStrip1";
            MenuStrip1.Size = new System.Drawing.Size(733, 24);
            MenuStrip1.TabIndex = 1;
            MenuStrip1.Text = "MenuStrip1";
            //
            //FileToolStripMenuItem
            //
            FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            DeleteRecordToolStripMenuItem,
            SaveChangesToolStripMenuItem,
            ToolStripSeparator1,
            ExitToolStripMenuItem});
            FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            FileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            FileToolStripMenuItem.Text = "&File";
            //
            //DeleteRecordToolStripMenuItem
            //
            DeleteRecordToolStripMenuItem.Name = "DeleteRecordToolStripMenuItem";
            DeleteRecordToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            DeleteRecordToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            DeleteRecordToolStripMenuItem.Text = "Delete Record";
            //
            //SaveChangesToolStripMenuItem
            //
            SaveChangesToolStripMenuItem.Name = "SaveChangesToolStripMenuItem";
            SaveChangesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            SaveChangesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            SaveChangesToolStripMenuItem.Text = "Save Changes";
            //
            //ToolStripSeparator1
            //
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(189, 6);
            //
            //ExitToolStripMenuItem
            //
            ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            ExitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            ExitToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            ExitToolStripMenuItem.Text = "E&xit";
            //
            //HelpToolStripMenuItem
            //
            HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            FeaturesToolStripMenuItem});
            HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            HelpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            HelpToolStripMenuItem.Text = "Help";
            //
            //FeaturesToolStripMenuItem
            //
            FeaturesToolStripMenuItem.Name = "FeaturesToolStripMenuItem";
            FeaturesToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            FeaturesToolStripMenuItem.Text = "Features";
            //
            //frmMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 300);
            this.Controls.Add(dgCustomers);
            this.Controls.Add(MenuStrip1);
            MainMenuStrip = MenuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ADO in Code Part 2: Add/Edit/Delete Records";

            ((System.ComponentModel.ISupportInitialize)dgCustomers).EndInit();
            MenuStrip1.ResumeLayout(false);
            MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
