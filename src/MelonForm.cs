/*
 * Builds a launcher window from an XML menu file in the application's "menu" folder, then starts
 * the local file or web address assigned to each entry. The constructor creates the designer
 * controls and then calls InitFromFile. InitFromFile reads the file in order: each "button"
 * element creates a Button, a toolbar button and a Plik menu item that share one index, and the
 * text, icon, tip and run elements after it fill in that index. The lists buttons, TSbuttons,
 * TSMenuItems and ToRun stay aligned by that index, and Run_Click reads it back from Tag. A
 * double-click, or a click on the arrow picture, switches between the normal window and a
 * one-pixel strip pinned to the top of the screen, which the mouse handlers expand and collapse. A
 * tray icon hides, shows or closes the window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;




namespace FENLETEC.Melon
{
    public class MelonForm : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private NotifyIcon melonNotifyIcon;
        private ContextMenuStrip trayIconMenuStrip;
        private ToolStripMenuItem zamknijToolStripMenuItem;
        private ToolStripMenuItem ukryjToolStripMenuItem;
        private ToolStrip melonToolStrip;
        private ToolTip melonToolTip;
        private WebBrowser melonWebBrowser;
        private PictureBox pictureBox1;
        private MenuStrip melonMenuStrip;
        private ToolStripMenuItem plikTSMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem pomocTSMenuItem;
        private ToolStripMenuItem oProgramieTSMenuItem;
        /// <summary>
        /// One Button per "button" element; position i here matches position i in TSbuttons,
        /// TSMenuItems and ToRun, and equals the Tag of all three controls.
        /// </summary>
        private ArrayList buttons;
        private ArrayList TSbuttons;
        /// <summary>
        /// Command string per button index: "" until a "run" element replaces it, otherwise the
        /// path or address to start.
        /// </summary>
        private ArrayList ToRun;
        private ArrayList TSMenuItems;	
        /// <summary>
        /// Window location saved when the window collapses to the top strip, and restored when it
        /// expands again.
        /// </summary>
        private System.Drawing.Point oldPoint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tray icon is visible from the start and ShowInTaskbar is false, so
        /// once the window is hidden the tray icon is the way to bring it back. The arrow picture's
        /// Click goes to the same toggle handler as a double-click on the form.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelonForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.melonNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.trayIconMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ukryjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zamknijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.melonToolStrip = new System.Windows.Forms.ToolStrip();
			this.melonToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.melonWebBrowser = new System.Windows.Forms.WebBrowser();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.melonMenuStrip = new System.Windows.Forms.MenuStrip();
			this.plikTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pomocTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oProgramieTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1.SuspendLayout();
			this.trayIconMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.melonMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.groupBox1.Location = new System.Drawing.Point(445, 134);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(333, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Informacje dla Użytkownika";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.label1.Location = new System.Drawing.Point(0, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(333, 121);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wydawnictwo Przykładowe Sp. z o.o.\r\nul. Przykładowa 1\r\n00-000 MIASTO\r\ntel. (0-" +
    "00) 000 00 00\r\nfax (0-00) 000 00 01\r\nwww.wydawnictwo.example";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.UseMnemonic = false;
			// 
			// melonNotifyIcon
			// 
			this.melonNotifyIcon.ContextMenuStrip = this.trayIconMenuStrip;
			this.melonNotifyIcon.Text = "Melon";
			this.melonNotifyIcon.Visible = true;
			this.melonNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MelonNotifyIcon_MouseClick);
			// 
			// trayIconMenuStrip
			// 
			this.trayIconMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ukryjToolStripMenuItem,
            this.zamknijToolStripMenuItem});
			this.trayIconMenuStrip.Name = "TrayIconMenuStrip";
			this.trayIconMenuStrip.Size = new System.Drawing.Size(122, 48);
			// 
			// ukryjToolStripMenuItem
			// 
			this.ukryjToolStripMenuItem.Name = "ukryjToolStripMenuItem";
			this.ukryjToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.ukryjToolStripMenuItem.Text = "Ukryj";
			this.ukryjToolStripMenuItem.Click += new System.EventHandler(this.ukryjToolStripMenuItem_Click);
			// 
			// zamknijToolStripMenuItem
			// 
			this.zamknijToolStripMenuItem.Name = "zamknijToolStripMenuItem";
			this.zamknijToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.zamknijToolStripMenuItem.Text = "Zamknij";
			this.zamknijToolStripMenuItem.Click += new System.EventHandler(this.zamknijToolStripMenuItem_Click);
			// 
			// melonToolStrip
			// 
			this.melonToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(215)))), ((int)(((byte)(125)))));
			this.melonToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.melonToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.melonToolStrip.Location = new System.Drawing.Point(0, 0);
			this.melonToolStrip.Name = "melonToolStrip";
			this.melonToolStrip.Size = new System.Drawing.Size(790, 25);
			this.melonToolStrip.TabIndex = 1;
			this.melonToolStrip.Text = "M";
			this.melonToolStrip.Visible = false;
			this.melonToolStrip.DoubleClick += new System.EventHandler(this.MelonForm_DoubleClick);
			this.melonToolStrip.MouseEnter += new System.EventHandler(this.MelonForm_MouseEnter);
			this.melonToolStrip.MouseLeave += new System.EventHandler(this.MelonForm_MouseLeave);
			// 
			// melonWebBrowser
			// 
			this.melonWebBrowser.Location = new System.Drawing.Point(445, 284);
			this.melonWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.melonWebBrowser.Name = "melonWebBrowser";
			this.melonWebBrowser.Size = new System.Drawing.Size(333, 233);
			this.melonWebBrowser.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Melon.Properties.Resources.up1;
			this.pictureBox1.Location = new System.Drawing.Point(764, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(26, 24);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			this.pictureBox1.Click += new System.EventHandler(this.MelonForm_DoubleClick);
			this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
			// 
			// melonMenuStrip
			// 
			this.melonMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plikTSMenuItem,
            this.pomocTSMenuItem});
			this.melonMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.melonMenuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(215)))), ((int)(((byte)(125)))));
			this.melonMenuStrip.Location = new System.Drawing.Point(0, 25);
			this.melonMenuStrip.Name = "melonMenuStrip";
			this.melonMenuStrip.Size = new System.Drawing.Size(790, 24);
			this.melonMenuStrip.TabIndex = 5;
			this.melonMenuStrip.Text = "melonMenuStrip";
			// 
			// plikTSMenuItem
			// 
			this.plikTSMenuItem.Name = "plikTSMenuItem";
			this.plikTSMenuItem.Size = new System.Drawing.Size(34, 20);
			this.plikTSMenuItem.Text = "Plik";
			//
			//pomocTSMenuItem
			//
			this.pomocTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.oProgramieTSMenuItem
			});
			this.pomocTSMenuItem.Name = "pomocTSMenuItem";
			this.pomocTSMenuItem.Size = new System.Drawing.Size(50, 20);
			this.pomocTSMenuItem.Text = "Pomoc";
			//
			//oProgramieTSMenuItem
			//
			this.oProgramieTSMenuItem.Name = "oProgramieTSMenuItem";
			this.oProgramieTSMenuItem.Size = new System.Drawing.Size(144, 22);
			this.oProgramieTSMenuItem.Text = "O programie";
			this.oProgramieTSMenuItem.Click += new System.EventHandler(this.oProgramieTSMenuItem_Click);
			//
			//toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(32, 19);
			// 
			// MelonForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 564);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.melonWebBrowser);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.melonMenuStrip);
			this.Controls.Add(this.melonToolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.melonMenuStrip;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(2000, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MelonForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NOTARIS";
			this.MouseEnter += new System.EventHandler(this.MelonForm_MouseEnter);
			this.DoubleClick += new System.EventHandler(this.MelonForm_DoubleClick);
			this.MouseLeave += new System.EventHandler(this.MelonForm_MouseLeave);
			this.groupBox1.ResumeLayout(false);
			this.trayIconMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.melonMenuStrip.ResumeLayout(false);
			this.melonMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public MelonForm()
        {

			// Must run before InitFromFile, which writes into label1, melonNotifyIcon,
			// melonToolStrip and plikTSMenuItem.
			this.InitializeComponent();

            if (!this.InitFromFile())
            {
                // If the menu file is missing, a message is shown and the window closes as soon as
                // it loads, which ends the message loop and the application.
                MessageBox.Show("Nie znaleziono pliku konfiguracyjnego !!!");
                this.Load += delegate { this.Close(); };
            }
        }
		
        /// <summary>
        /// Wczytanie ustawień menu oraz ustawień ogólnych okna
        /// (nazwa, logo etc.) z pliku konfiguracyjnego.
        /// </summary>
        private bool InitFromFile()
        {
            // All four lists are created here, so buttons, TSbuttons, TSMenuItems and ToRun exist
            // even when the method returns false early.
            buttons = new ArrayList();
            TSbuttons = new ArrayList();
            TSMenuItems = new ArrayList();
            ToRun = new ArrayList();
            oldPoint = new Point();
            // Index of the most recent "button" element. Per-button elements (buttonTipText, run,
            // icon, text) use it, so they must come after a button element; until then it is -1.
            int num = -1;

            // For example StartupPath\menu\menu.ini. It is read as XML despite the .ini extension.
            string menuDataFile = Application.StartupPath + Path.DirectorySeparatorChar + "menu" + Path.DirectorySeparatorChar + "menu.ini";

            if (!File.Exists(menuDataFile))
            {
                // Nothing from the file is applied; the constructor then shows a message and
                // closes the window.
                return false;
            }

            // Elements are matched by name only, at any depth. Unknown names are skipped.
            // The reader is closed also when a malformed file or value throws.
            using (XmlReader reader = XmlReader.Create(menuDataFile))
            while (reader.Read())
            {
                // Text is consumed by ReadString in each case, so only start elements reach the
                // switch.
                if (reader.IsStartElement())
                {
                    switch (reader.Name)
                    {
                        // Grouping element with nothing of its own to apply.
                        case "ustawienia":
                            break;
                        case "windowIcon":
                            if (!(reader.IsEmptyElement))
                            {
                                string icon = "";
                                icon = reader.ReadString();

                                // Leading ".." means relative to the menu folder. For example,
                                // "..\logo.ico" becomes "\logo.ico", and then StartupPath +
                                // "\menu" + "\logo.ico".
                                if ((icon.Length > 1) && (icon[0] == '.') && (icon[1] == '.'))
                                {
                                    //Obsługa względnej lokalizacji pliku
                                    icon = icon.Remove(0, 2);
                                    icon = Application.StartupPath + Path.DirectorySeparatorChar + "menu" + icon;
                                }

                                // If the file is missing, the designer icon is kept and no error
                                // is shown.
                                if (File.Exists(icon))
                                {
                                    // The window icon and the tray icon are set to the same Icon.
                                    this.Icon = Icon.ExtractAssociatedIcon(icon);
                                    this.melonNotifyIcon.Icon = this.Icon;
                                }
                            }
                            break;

                        case "windowToolTipText":
                            if (!(reader.IsEmptyElement))
                            {
                                this.melonNotifyIcon.Text = reader.ReadString();
                            }
                            break;

                        case "windowText":
                            if (!(reader.IsEmptyElement))
                            {
                                this.Text = reader.ReadString();
                            }
                            break;

                        case "text1":
                            if (!(reader.IsEmptyElement))
                            {
                                this.label1.Text = reader.ReadString();
                            }
                            break;

                        case "www":
                            if (!(reader.IsEmptyElement))
                            {
                                String www = reader.ReadString();

                                // Unlike icons, a relative address resolves against StartupPath
                                // itself, not the menu folder. For example, "..\start.html"
                                // becomes StartupPath + "\start.html".
                                if (www.Length > 2 && www[0] == '.' && www[1] == '.')
                                {
                                    www = www.Remove(0, 2);
                                    www = Application.StartupPath + www;
                                }

                                if (File.Exists(www))
                                {
                                    this.melonWebBrowser.Url = new Uri(www);
                                }
                                else if (www.IndexOf("http://") >= 0)
                                {
                                    this.melonWebBrowser.Url = new Uri(www);
                                }
                            }
                            break;

                        case "button":
                            // No IsEmptyElement check here, so both <button/> and a button element
                            // with children create a new entry.
                            Button button = new Button();
                            ToolStripButton tsbutton = new ToolStripButton();
                            ToolStripMenuItem tsmenuitem = new ToolStripMenuItem();

                            // ArrayList.Add returns the new element's position, which becomes this
                            // entry's index for all three controls and for ToRun.
                            num = buttons.Add(button);
                            TSbuttons.Add(tsbutton);
                            TSMenuItems.Add(tsmenuitem);

                            //
                            // button
                            //
                            button.BackColor = Color.FromArgb(236, 242, 203);
                            button.FlatAppearance.BorderColor = Color.Silver;
                            button.FlatAppearance.BorderSize = 2;
                            button.FlatStyle = FlatStyle.Flat;
                            button.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
                            button.ForeColor = Color.FromArgb(255, 128, 0);
                            button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            // Buttons stack downward with a 10 px gap. The first sits at y=135 and
                            // is 48 px tall, so the second goes at 135+48+10=193 and the third at
                            // 251.
                            if (buttons.Count > 1)
                            {
                                button.Location = new System.Drawing.Point(16, ((Button)buttons[num - 1]).Location.Y + ((Button)buttons[num - 1]).Size.Height + 10);
                            }
                            else
                            {
                                button.Location = new System.Drawing.Point(16, 135);
                            }

                            button.Name = "button_" + num.ToString();
                            button.Size = new System.Drawing.Size(400, 48);
                            button.TabIndex = num;
                            button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                            button.UseMnemonic = false;
                            button.UseVisualStyleBackColor = false;
                            // Boxed int that Run_Click unboxes to find the command.
                            button.Tag = num;

                            // Placeholder that keeps ToRun aligned with the other lists; a later
                            // "run" element overwrites it at the same index.
                            ToRun.Add("");

                            this.Controls.Add(button);

                            //
                            // tsbutton
                            //
                            tsbutton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            tsbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
                            // Name used in the buttonTipText case to find this toolbar item
                            // through Items[...].
                            tsbutton.Name = "TSButton_" + num.ToString();
                            tsbutton.Size = new System.Drawing.Size(36, 36);
                            tsbutton.Text = "";
                            tsbutton.Tag = num;
                            tsbutton.ImageTransparentColor = System.Drawing.Color.FromArgb(236, 242, 203);
                            this.melonToolStrip.Items.Add(tsbutton);

                            //
                            // tsMenuItem
                            //
                            tsmenuitem.Name = "TSMenuItem_" + num.ToString();
                            tsmenuitem.Size = new System.Drawing.Size(179, 22);
                            tsmenuitem.Tag = num;

                            // The index also appears as an entry under the Plik menu, with its
                            // text set by a later "text" element.
                            this.plikTSMenuItem.DropDownItems.Add(tsmenuitem);

                            break;

                        case "buttonTipText":
                            if (!(reader.IsEmptyElement))
                            {
                                String ttext = reader.ReadString();
                                // The same tip goes on the window button and on the matching
                                // toolbar button.
                                this.melonToolTip.SetToolTip((Button)buttons[num], ttext);
                                this.melonToolStrip.Items["TSButton_" + num.ToString()].ToolTipText = ttext;
                            }
                            break;

                        case "run":
                            if (!(reader.IsEmptyElement))
                            {
                                String runText = "";
                                runText = reader.ReadString();

                                // Relative to StartupPath, as for "www". The stored path is
                                // already resolved, so the ".." check in Run_Click does not match
                                // it again.
                                if (runText.Length > 2 && runText[0] == '.' && runText[1] == '.')
                                {
                                    //Obsługa względnej lokalizacji pliku                                
                                    runText = runText.Remove(0, 2);
                                    runText = Application.StartupPath + runText;
                                }
                                // Replaces the "" placeholder at the same index so the positions
                                // stay aligned.
                                ToRun.RemoveAt(num);
                                ToRun.Insert(num, runText);

                                ((Button)buttons[num]).Click += new EventHandler(this.Run_Click);
                                ((ToolStripButton)TSbuttons[num]).Click += new EventHandler(this.Run_Click);
                                ((ToolStripMenuItem)TSMenuItems[num]).Click += new EventHandler(this.Run_Click);
                            }
                            break;

                        case "icon":
                            if (!(reader.IsEmptyElement))
                            {
                                String icon = "";
                                icon = reader.ReadString();

                                // Relative icons resolve under the menu folder, as for windowIcon.
                                if (icon.Length > 2 && icon[0] == '.' && icon[1] == '.')
                                {
                                    //Obsługa względnej lokalizacji pliku
                                    icon = icon.Remove(0, 2);
                                    icon = Application.StartupPath + Path.DirectorySeparatorChar + "menu" + icon;
                                }

                                // Image.FromFile is called once per control, so each control gets
                                // its own Image. The file stays open while those images exist.
                                if (File.Exists(icon))
                                {
                                    ((Button)buttons[num]).Image = Image.FromFile(icon);
                                    ((ToolStripButton)TSbuttons[num]).Image = Image.FromFile(icon);
                                }
                            }

                            break;

                        // Element is recognised but has no effect.
                        case "backColor":
                            break;

                        case "text":

                            if (!(reader.IsEmptyElement))
                            {
                                // Text goes to the window button and the menu item only; the
                                // toolbar button shows its image alone.
                                String btext = reader.ReadString();
                                ((Button)buttons[num]).Text = btext;
                                ((ToolStripMenuItem)TSMenuItems[num]).Text = btext;
                            }
                            break;
                        case "backgroundImage":
                            if (!(reader.IsEmptyElement))
                            {
                                String backImg = "";
                                backImg = reader.ReadString();

                                if (backImg.Length > 2 && backImg[0] == '.' && backImg[1] == '.')
                                {
                                    //Obsługa względnej lokalizacji pliku
                                    backImg = backImg.Remove(0, 2);
                                    // Relative to the menu folder, as for icons.
                                    backImg = Application.StartupPath + Path.DirectorySeparatorChar + "menu" + backImg;
                                }
                                if (File.Exists(backImg))
                                {
                                    this.BackgroundImage = Image.FromFile(backImg);
                                }
                            }
                            break;

                    }
                }
            }

            // Returned even when the file has no button elements, in which case the window shows
            // only the designer controls.
            return true;

        }

        /// <summary>
        /// Metoda obsługująca kliknięcie na przycisk. Metoda odczytuje
        /// dane z kolekcji toRun i "opakowuje" je we właściwe obiekty
        /// Process lub ProcessStartinfo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Run_Click(object sender, EventArgs e)
        {
            String run = "";
            int num;

            // Buttons, toolbar buttons and Plik menu entries share this handler. All carry their
            // index as a boxed int in Tag.
            if (sender.GetType().Name == "Button")
            {
                // The exact type name is compared, so only a plain Button takes this branch.
                // ToolStripButton and ToolStripMenuItem both reach the ToolStripItem cast below.
                num = (Int32)((Button)sender).Tag;
            }
            else
            {
                num = (Int32)((ToolStripItem)sender).Tag;
            }

            // The command was stored by InitFromFile's "run" case at the same index.
            run = (String)ToRun[num];

            if ((run.Length > 2) && (run[0] == '.') && (run[1] == '.'))
            {
                //Obsługa względnej lokalizacji pliku
                run = run.Remove(0, 2);
                run = Application.StartupPath + run;
            }

            // An existing local file is passed to Process.Start, which opens programs and
            // documents alike.
            if (File.Exists(run))
            {

                Process.Start(run);
            }
            else
            {
                if (run.IndexOf("http://") >= 0)
                {
                    // For this one address, three registry keys under HKLM are tried in order. The
                    // first key found gives a "Bin folder" value, and a matching executable name
                    // is appended to it.
                    if (run == "http://www.lawdb.example")
                    {

                        RegistryKey legalisPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GALRINOR\\Legalis2\\Local\\System");

                        if (legalisPath != null)
                        {

                            // The path is built only here; it is started by the File.Exists check
                            // after the if-chain.
                            run = (string)legalisPath.GetValue("Bin folder") + Path.DirectorySeparatorChar + "Legalis.exe";
                            legalisPath.Close();

                        }
                        else
                        {
                            legalisPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GALRINOR\\Legalis2\\NetClient\\System");

                            if (legalisPath != null)
                            {
                                run = (string)legalisPath.GetValue("Bin folder") + Path.DirectorySeparatorChar + "LegalisNC.exe";
                                legalisPath.Close();
                            }
                            else
                            {
                                legalisPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\GALRINOR\\Legalis2\\iNetClient\\System");

                                if (legalisPath != null)
                                {
                                    run = (string)legalisPath.GetValue("Bin folder") + Path.DirectorySeparatorChar + "LegalisIC.exe";
                                    legalisPath.Close();
                                }
                                else
                                {
                                    // None of the three keys exists, so the address itself is
                                    // opened. run stays a URL, so the File.Exists check below does
                                    // not start anything a second time.
                                    Process.Start(run);
                                }
                            }

                        }

                        // If a key was found but the executable is not at the built path, nothing
                        // is started.
                        if (File.Exists(run))
                        {
                            Process.Start(run);
                        }

                    }
                    else
                    {
                        Process.Start(run);
                    }
                }
            }


        }


        /// <summary>
        /// Metoda ustalająca rozmiary okna Melon - jeżeli okno jest typowe
        /// zwijamy je do paska u góry ekranu, w przeciwnym razie przywracamy
        /// jego pierwotne rozmiary i położenie.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelonForm_DoubleClick(object sender, EventArgs e)
        {

            // The window stays hidden while its border, limits, size and position change, and is
            // shown again at the end.
            this.SuspendLayout();
            this.Hide();
            Size windowSize = this.Size;

            // Tells the two modes apart by height. The normal window is 600 tall, above the
            // toolbar's 25 (or 39 after collapsing), while the collapsed strip is 1 px or exactly
            // the toolbar height, so it goes to the else branch.
            if (windowSize.Height > melonToolStrip.Size.Height)
            {
                // The border is removed and the size limits are lifted first; otherwise the
                // 800x600 MinimumSize would block the 1-pixel height set next.
                // FormBorderStyle.None also marks the collapsed mode for the mouse handlers.
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.MinimumSize = new Size(0, 0);
                this.MaximumSize = new Size(2000, 2000);
                // Full working-area width, one pixel tall.
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, 1);
                this.TopMost = true;

                oldPoint = this.Location;
                this.Location = new Point(0, 0);

                // 39 px leaves room for the 32x32 toolbar images.
                melonToolStrip.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, 39);
                melonToolStrip.Show();
                melonMenuStrip.Visible = false;
                pictureBox1.Image = global::Melon.Properties.Resources.down1;
                // Opens the strip at once instead of waiting for the pointer to enter.
                MelonForm_MouseEnter(null, null);
            }
            else
            {
                melonToolStrip.Hide();
                melonMenuStrip.Show();
                pictureBox1.Image = global::Melon.Properties.Resources.up1;
                // Minimum and maximum are both 800x600, so the restored window cannot be resized.
                this.Size = new Size(800, 600);
                this.MinimumSize = new Size(800, 600);
                this.MaximumSize = new Size(800, 600);
                this.TopMost = false;
                // Returns to the location saved when the window collapsed.
                this.Location = oldPoint;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            }

            this.Show();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// methoda wywowłuje się, gdy użytkownik najedzie na melonToolStrip.
        /// Gdy jest aktywyny "tryb łaty MELONA" powoduje rozciąnięćie okna do
        /// szerokości ekranu i wysokości paska narzędzi, tak że widać menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelonForm_MouseEnter(object sender, EventArgs e)
        {
            // Acts only in collapsed mode; the normal window is not resized.
            if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
            {
                melonToolStrip.Show();
                // The window grows to the toolbar height so its buttons are reachable. TopMost is
                // turned off while it is open.
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, melonToolStrip.Size.Height);
                this.TopMost = false;
            }
        }

        /// <summary>
        /// Drugi fragment "łaty MELONA" po opuszczeniu melonToolStrip ustawniamy 
        /// jego rozmiary po czym 'ukrywamy" je - przez umieszczenie na wierzchu 
        /// widoku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelonForm_MouseLeave(object sender, EventArgs e)
        {
            if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
            {
                // Compares screen coordinates with the form size. This works because the collapsed
                // form sits at (0,0). When the pointer moves from the form onto the toolbar, it is
                // still inside these bounds, so the strip stays open; it collapses only once the
                // pointer is right of or below the window.
                if (Control.MousePosition.X >= Size.Width ||
                   Control.MousePosition.Y >= this.Size.Height)
                {
                    // Back to the one-pixel strip, kept above other windows.
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, 1);
                    melonToolStrip.Hide();
                    this.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Metoda obśługujaca kliknięcie na ikonie programu
        /// w tray'u
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelonNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click toggles the window like the tray menu item; a right click opens the
            // context menu attached in the designer.
            if (e.Button.Equals(MouseButtons.Left))
            {
                ukryjToolStripMenuItem_Click(this, new EventArgs());
            }

        }

        /// <summary>
        /// Metoda umożliwia schowanie/odkrycie okna "Melona"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ukryjToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The tray menu item's label always names the next action: "Pokaż" while hidden,
            // "Ukryj" while visible.
            if (this.Visible)
            {
                this.Hide();
                this.ukryjToolStripMenuItem.Text = "Pokaż";
            }
            else
            {
                this.Show();
                this.Activate();
                this.ukryjToolStripMenuItem.Text = "Ukryj";
            }
        }

        /// <summary>
        /// Metoda obsługuje zamknięcie programu przez użytkownika
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zamknijToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tray icon belongs to components, so Dispose removes it with the form.
            this.Close();
        }



        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // The arrow points down while the menu bar is hidden (collapsed mode) and up
            // otherwise; the "2" images are the hover variants of the "1" images set on leave.
            if (!this.melonMenuStrip.Visible)
            {
                pictureBox1.Image = global::Melon.Properties.Resources.down2;
            }
            else
            {
                pictureBox1.Image = global::Melon.Properties.Resources.up2;
            }
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            if (!this.melonMenuStrip.Visible)
            {
                pictureBox1.Image = global::Melon.Properties.Resources.down1;
            }
            else
            {
                pictureBox1.Image = global::Melon.Properties.Resources.up1;
            }
        }

        private void oProgramieTSMenuItem_Click(object sender, EventArgs e)
        {

            // Shown modally, with this form as its owner.
            melonAbout frm = new melonAbout();
            frm.ShowDialog(this);

        }
    }
}
