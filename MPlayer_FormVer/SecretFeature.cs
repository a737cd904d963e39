/*
 * Builds a hidden settings menu under a host menu and ties it to the video player and the stored
 * settings. The constructor creates the items and embeds two spin boxes in dropdowns. The host
 * assigns the properties and calls OpenSecretFeature repeatedly. The fourth counted call, if the
 * menu is not yet present, adds the items styled after Brother and attaches the handlers. Opening
 * handlers copy the current Settings and Player state into check marks and spin boxes. Click and
 * value-change handlers write the user's choice back to both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using XmlParser;
using DsPlayer;

namespace MPlayer_FormVer
{
    public class SecretFeature
    {
        /// <summary>
        /// Parent receives the secret menu as a dropdown entry and is scanned to tell whether it
        /// was already added; Parent and Brother must be set before OpenSecretFeature runs.
        /// </summary>
        public ToolStripMenuItem Parent { get; set; }
        /// <summary>
        /// Brother only supplies the colors and font copied onto every new item, so the secret menu
        /// matches its neighbors.
        /// </summary>
        public ToolStripMenuItem Brother { get; set; }

        public Settings Settings
        {
            get; set;
        }
        /// <summary>
        /// The handlers read and write Player's renderer modes, screen layout and rear ratio;
        /// FrontRear and PinP are buttons shown or hidden when the layout changes.
        /// </summary>
        public VideoPlayer Player { get; set; }
        public OriginalButton FrontRear { get; set; }
        public OriginalButton PinP { get; set; }

        private readonly ToolStripMenuItem secretMenuItem;
        private readonly ToolStripMenuItem videoRendererMenuItem;
        private readonly ToolStripMenuItem videoFrontMenuItem;
        private readonly ToolStripMenuItem videoRearMenuItem;
        private readonly ToolStripMenuItem frontVmr9MenuItem;
        private readonly ToolStripMenuItem frontVDefaultMenuItem;
        private readonly ToolStripMenuItem frontVLegacyMenuItem;
        private readonly ToolStripMenuItem frontVmr7MenuItem;
        private readonly ToolStripMenuItem rearVmr9MenuItem;
        private readonly ToolStripMenuItem rearVDefaultMenuItem;
        private readonly ToolStripMenuItem rearVLegacyMenuItem;
        private readonly ToolStripMenuItem rearVmr7MenuItem;
        private readonly ToolStripMenuItem mapIndirectMenuItem;
        private readonly ToolStripMenuItem mapZoomMenuItem;
        /// <summary>
        /// Hosted in the map zoom dropdown, so its 15 to 18 range bounds Settings.MapMaxZoomLv;
        /// setting Value outside that range throws.
        /// </summary>
        private readonly NumericUpDown numMaxZoomLv = new NumericUpDown() { 
            Minimum = 15,
            Maximum = 18,
            TextAlign = HorizontalAlignment.Center
        };
        private readonly ToolStripMenuItem debugOutMenuItem;
        /// <summary>
        /// Hosted in the debug output dropdown, through which Settings.DebugOut is set to 0, 1 or
        /// 2.
        /// </summary>
        private readonly NumericUpDown numDebugOut = new NumericUpDown()
        {
            Minimum = 0,
            Maximum = 2,
            TextAlign = HorizontalAlignment.Center
        };
        private readonly ToolStripMenuItem sbysMenuItem;
        private readonly ToolStripMenuItem updateUrlMenuItem;
        private readonly ToolStripMenuItem dlLavFilterMenuItem;
        private readonly ToolStripMenuItem showManualZoomPositionMenuItem;

        /// <summary>
        /// Each list position doubles as a renderer mode number; the lists are filled in
        /// OpenSecretFeature.
        /// </summary>
        private List<ToolStripMenuItem> frontVideoLists = new List<ToolStripMenuItem>();
        private List<ToolStripMenuItem> rearVideoLists = new List<ToolStripMenuItem>();

        /// <summary>
        /// Counts the calls to OpenSecretFeature down from 2: the fourth call adds the menu.
        /// </summary>
        private int secretCount = 2;

        /// <summary>
        /// Creates every item up front so that OpenSecretFeature only has to label, attach and wire
        /// them; nothing is visible until that call.
        /// </summary>
        public SecretFeature()
        {
            if(secretMenuItem == null)
            {
                secretMenuItem = new ToolStripMenuItem();
            }
            if(videoRendererMenuItem == null)
            {
                videoRendererMenuItem = new ToolStripMenuItem();
            }
            if(videoFrontMenuItem == null)
            {
                videoFrontMenuItem = new ToolStripMenuItem();
            }
            if(frontVmr9MenuItem == null)
            {
                frontVmr9MenuItem = new ToolStripMenuItem();
            }
            if(frontVDefaultMenuItem == null)
            {
                frontVDefaultMenuItem = new ToolStripMenuItem();
            }
            if(frontVLegacyMenuItem == null)
            {
                frontVLegacyMenuItem = new ToolStripMenuItem();
            }
            if(frontVmr7MenuItem == null)
            {
                frontVmr7MenuItem = new ToolStripMenuItem();
            }
            if(videoRearMenuItem == null)
            {
                videoRearMenuItem = new ToolStripMenuItem();
            }
            if(rearVmr9MenuItem == null)
            {
                rearVmr9MenuItem = new ToolStripMenuItem();
            }
            if(rearVDefaultMenuItem == null)
            {
                rearVDefaultMenuItem = new ToolStripMenuItem();
            }
            if(rearVLegacyMenuItem == null)
            {
                rearVLegacyMenuItem = new ToolStripMenuItem();
            }
            if(rearVmr7MenuItem == null)
            {
                rearVmr7MenuItem = new ToolStripMenuItem();
            }
            if(mapIndirectMenuItem == null)
            {
                mapIndirectMenuItem = new ToolStripMenuItem();
            }
            if(mapZoomMenuItem == null)
            {
                mapZoomMenuItem = new ToolStripMenuItem();
            }
            if(debugOutMenuItem == null)
            {
                debugOutMenuItem = new ToolStripMenuItem();
            }
            if(sbysMenuItem == null)
            {
                sbysMenuItem = new ToolStripMenuItem();
            }
            if (updateUrlMenuItem == null)
            {
                updateUrlMenuItem = new ToolStripMenuItem();
            }
            if(dlLavFilterMenuItem == null)
            {
                dlLavFilterMenuItem = new ToolStripMenuItem();
            }
            if(showManualZoomPositionMenuItem == null)
            {
                showManualZoomPositionMenuItem = new ToolStripMenuItem();
            }

            // ToolStripControlHost embeds each spin box as the only entry of its dropdown, so the
            // value is edited directly inside the menu.
            mapZoomMenuItem.DropDownItems.Add(new ToolStripControlHost(numMaxZoomLv));
            debugOutMenuItem.DropDownItems.Add(new ToolStripControlHost(numDebugOut));
        }

        public bool OpenSecretFeature()
        {
            // Copies Brother's look onto the item, appends it to parent when parent is non-null
            // and adds handle to Click; a null handle adds no handler, which is how the submenu
            // headers are built.
            void setupMenuItem(ToolStripMenuItem menuItem, string text, ToolStripMenuItem parent, EventHandler handle)
            {
                menuItem.Text = text;
                menuItem.BackColor = Brother.BackColor;
                menuItem.ForeColor = Brother.ForeColor;
                menuItem.Font = Brother.Font;
                parent?.DropDownItems.Add(menuItem);
                menuItem.Click += handle;
            }

            // If the secret item is already under Parent, the menu is not added twice and the
            // counter stays untouched.
            foreach (ToolStripMenuItem item in Parent.DropDownItems)
            {
                if(item == secretMenuItem)
                {
                    return false;
                }
            }
            // The post-decrement compares the old value: 2, 1 and 0 pass and return false, while
            // the fourth call sees -1, resets the count to 2 and goes on.
            if(secretCount-- >= 0)
            {
                return false;
            }
            else
            {
                secretCount = 2;
            }

            Console.WriteLine("Secret Feature opened.");

            // Each parent is attached before its children, giving secret menu, then renderer
            // submenu, then front and rear submenus with their renderer choices, with the
            // remaining entries directly under the secret menu.
            setupMenuItem(secretMenuItem, "Secret Feature", Parent, null);
            setupMenuItem(videoRendererMenuItem, "ビデオレンダラの選択", secretMenuItem, null);
            setupMenuItem(videoFrontMenuItem, "フロントカメラ", videoRendererMenuItem, null);
            setupMenuItem(videoRearMenuItem, "インカメラ", videoRendererMenuItem, null);
            setupMenuItem(frontVmr9MenuItem, "Video Mixing Renderer 9 (VMR9)", videoFrontMenuItem, VideoFrontMenuItem_Click);
            setupMenuItem(frontVDefaultMenuItem, "Video Renderer Default", videoFrontMenuItem, VideoFrontMenuItem_Click);
            setupMenuItem(frontVLegacyMenuItem, "Video Renderer Legacy", videoFrontMenuItem, VideoFrontMenuItem_Click);
            setupMenuItem(frontVmr7MenuItem, "Video Mixing Renderer 7 (VMR7)", videoFrontMenuItem, VideoFrontMenuItem_Click);
            setupMenuItem(rearVmr9MenuItem, "Video Mixing Renderer 9 (VMR9)", videoRearMenuItem, VideoRearMenuItem_Click);
            setupMenuItem(rearVDefaultMenuItem, "Video Renderer Default", videoRearMenuItem, VideoRearMenuItem_Click);
            setupMenuItem(rearVLegacyMenuItem, "Video Renderer Legacy", videoRearMenuItem, VideoRearMenuItem_Click);
            setupMenuItem(rearVmr7MenuItem, "Video Mixigin Renderer 7 (VMR7)", videoRearMenuItem, VideoRearMenuItem_Click);
            setupMenuItem(debugOutMenuItem, "デバッグ出力", secretMenuItem, null);
            setupMenuItem(mapZoomMenuItem, "地図最大倍率", secretMenuItem, null);
            setupMenuItem(mapIndirectMenuItem, "地図参照URL", secretMenuItem, IndirectMenu_Click);
            setupMenuItem(updateUrlMenuItem, "アップデート確認URL", secretMenuItem, UpdateUrlMenu_Click);
            setupMenuItem(sbysMenuItem, "動画をSide by Sideで再生する", secretMenuItem, SbysMenuItem_Click);
            setupMenuItem(showManualZoomPositionMenuItem, "手動ズームの表示位置を数値で表示する", secretMenuItem, ShowManualZoomPositionMenuItem_Click);
            setupMenuItem(dlLavFilterMenuItem, "LAV Filterをダウンロードする", secretMenuItem, DlLavFilterMenuItem_Click);

            // A list index equals the renderer mode value: VMR9 is 0, Default 2, Legacy 3 and VMR7
            // 4; slot 1 is null, so no menu entry maps to mode 1.
            frontVideoLists = new List<ToolStripMenuItem>()
            {
                frontVmr9MenuItem, null, frontVDefaultMenuItem, frontVLegacyMenuItem, frontVmr7MenuItem
            };
            rearVideoLists = new List<ToolStripMenuItem>()
            {
                rearVmr9MenuItem, null, rearVDefaultMenuItem, rearVLegacyMenuItem, rearVmr7MenuItem
            };

            // Handlers are attached only here, so the check marks, spin boxes and settings stay
            // untouched until the menu has been opened.
            secretMenuItem.DropDownOpening += SecretMenuItem_DropDownOpening;
            videoFrontMenuItem.DropDownOpening += VideoFrontMenuItem_DropDownOpening;
            videoRearMenuItem.DropDownOpening += VideoRearMenuItem_DropDownOpening;
            mapZoomMenuItem.DropDownOpening += MapZoomMenuItem_DropDownOpening;
            debugOutMenuItem.DropDownOpening += DebugOutMenuItem_DropDownOpening;
            numMaxZoomLv.ValueChanged += NumMaxZoomLv_ValueChanged;
            numDebugOut.ValueChanged += NumDebugOut_ValueChanged;

            return true;
        }

        /// <summary>
        /// Refreshes the check marks from live state each time the menu opens, because these items
        /// are not set to toggle themselves on click.
        /// </summary>
        private void SecretMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            sbysMenuItem.Checked = Player.PlayerScreen == VideoPlayer.PLAYERSCREEN.SIDE_BY_SIDE;
            showManualZoomPositionMenuItem.Checked = Settings.ShowZoomPosition;
        }

        /// <summary>
        /// Clears every non-null entry and then checks the one at Player.VRenderModeFront; for mode
        /// 3 the Legacy item gets the mark.
        /// </summary>
        private void VideoFrontMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach(ToolStripMenuItem i in frontVideoLists)
            {
                if(i != null)
                {
                    i.Checked = false;
                }
            }

            frontVideoLists[Player.VRenderModeFront].Checked = true;
        }

        private void VideoRearMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem i in rearVideoLists)
            {
                if (i != null)
                {
                    i.Checked = false;
                }
            }

            rearVideoLists[Player.VRenderModeRear].Checked = true;
        }

        /// <summary>
        /// IndexOf turns the clicked item back into its mode number; for example, Video Renderer
        /// Default gives 2, which is stored in both Player and Settings, while a sender that is not
        /// in the list gives -1 and changes nothing.
        /// </summary>
        private void VideoFrontMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            int index = frontVideoLists.IndexOf(tsmi);
            if(index >= 0)
            {
                Player.VRenderModeFront = Settings.VrenderFront = index;
                Console.WriteLine("VRenderFront set to {0}", Settings.VrenderFront);
            }
        }

        /// <summary>
        /// Same mapping as the front handler, applied to the rear camera renderer.
        /// </summary>
        private void VideoRearMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            int index = rearVideoLists.IndexOf(tsmi);
            if (index >= 0)
            {
                Player.VRenderModeRear = Settings.VrenderRear = index;
                Console.WriteLine("VRenderRear set to {0}", Settings.VrenderRear);
            }
        }

        /// <summary>
        /// Shows a prompt prefilled with the current map URL and stores whatever text the prompt
        /// returns.
        /// </summary>
        private void IndirectMenu_Click(object sender, EventArgs e)
        {
            Settings.IndirectFileURL = Interaction.InputBox(string.Empty, "地図参照URL", Settings.IndirectFileURL, -1, -1);
            Console.WriteLine("Indirect URL: {0}", Settings.IndirectFileURL);
        }

        /// <summary>
        /// Loads the stored level into the spin box; the assignment raises ValueChanged only when
        /// the value differs, and that handler writes the same number back.
        /// </summary>
        private void MapZoomMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            numMaxZoomLv.Value = Settings.MapMaxZoomLv;
        }

        /// <summary>
        /// Each change of the spin box is saved at once, with its decimal value cast to int.
        /// </summary>
        private void NumMaxZoomLv_ValueChanged(object sender, EventArgs e)
        {
            Settings.MapMaxZoomLv = (int)numMaxZoomLv.Value;
            Console.WriteLine("Map Max Zoom Level set to: {0}", Settings.MapMaxZoomLv);
        }

        /// <summary>
        /// Same pattern as the zoom level, for the debug output level.
        /// </summary>
        private void DebugOutMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            numDebugOut.Value = Settings.DebugOut;
        }

        private void NumDebugOut_ValueChanged(object sender, EventArgs e)
        {
            Settings.DebugOut = (int)numDebugOut.Value;
            
            Console.WriteLine("DEBUG OUT set to: {0}", Settings.DebugOut);
        }

        /// <summary>
        /// Checked still shows the state set when the menu opened, so a checked item means side by
        /// side is active. The click then switches to the front/rear layout with a rear ratio of
        /// one third and shows the two layout buttons; otherwise it switches to side by side with a
        /// ratio of 1 and hides them.
        /// </summary>
        private void SbysMenuItem_Click(object sender, EventArgs e)
        {
            if (sbysMenuItem.Checked)
            {
                Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.FRONT_REAR;
                FrontRear.Visible = PinP.Visible = true;

                Player.RearRatio = 1.0 / 3.0;
                Console.WriteLine("NOW PLAYERSCREEN set to PinP MODE.");
            }
            else
            {
                Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.SIDE_BY_SIDE;
                FrontRear.Visible = PinP.Visible = false;

                Player.RearRatio = 1;
                Console.WriteLine("NOW PLAYERSCREEN set to SIDE BY SIDE MODE.");
            }
        }

        /// <summary>
        /// Same prompt pattern as the map URL, applied to the update check address.
        /// </summary>
        private void UpdateUrlMenu_Click(object sender, EventArgs e)
        {
            Settings.UpdUrl = Interaction.InputBox(string.Empty, "アップデート確認URL", Settings.UpdUrl, -1, -1);
            Console.WriteLine("Update Check URL: {0}", Settings.UpdUrl);
        }

        /// <summary>
        /// The filter's release page opens in the default web handler only when the user confirms
        /// the notice, which asks for the x86 build rather than x64.
        /// </summary>
        private void DlLavFilterMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("LAV Filterは x64ではなく、x86をダウンロードしてください", "確認", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Process.Start("https://github.com/Nevcairiel/LAVFilters/releases");
            }
        }

        /// <summary>
        /// Flips the stored flag and mirrors it on the check mark at once, since the mark is
        /// otherwise refreshed only when the menu reopens.
        /// </summary>
        private void ShowManualZoomPositionMenuItem_Click(object sender, EventArgs e)
        {
            Settings.ShowZoomPosition = !Settings.ShowZoomPosition;
            showManualZoomPositionMenuItem.Checked = Settings.ShowZoomPosition;
        }
    }
}
