/*
 * Lets the user pick one of three payment types (scan, QR code, cash) from three stacked image
 * panels. The selected index lives in _activeSetup (0, 1 or 2). A mouse release on a panel stores
 * that panel's index and calls the delegate given to Init. The host can also call Active, Up, Down
 * and UnActive, which change or keep the index and repaint all three panels. Each image is chosen
 * from the current ColorService color type (blue, orange or green) and a state (normal, hover or
 * active). Init must run before any mouse handler exists; Load then paints the selection and
 * follows theme changes until the control is disposed.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Resources;
using System;
using System.Windows.Forms;
namespace MelreRo.FenneVex.Module.MobilePay {

    public partial class uc_CheckPayType : UserControl {
        /// <summary>
        /// Public and unchecked: anything written here directly or through Active is used as-is,
        /// and Active, InitControlColor and the cash handlers treat every value other than 0 and 1
        /// as the cash panel.
        /// </summary>
        public int _activeSetup = 0; // 0 默认项  1:qrcode   2:cash 
        /// <summary>
        /// Called with no arguments at the end of every panel MouseUp; it is set only by Init, so
        /// it must be non-null before the user can release a mouse button on a panel.
        /// </summary>
        private PayChannelControl.ResultEnter _clickAction;
        /// <summary>
        /// True between Active and UnActive; read only by the MouseLeave handlers, to decide
        /// whether the selected panel gets its active image back.
        /// </summary>
        private bool _isActive = false;

        /// <summary>
        /// InitComponent builds the panels; styling and mouse handlers wait for Init, while theme
        /// tracking starts in Load.
        /// </summary>
        public uc_CheckPayType() {
            InitializeComponent();
            this.Load += uc_CheckPayType_Load;
        }

        /// <summary>
        /// Runs when the control is first loaded, after any earlier Init, so the selection
        /// highlight painted here replaces the all-normal images that InitStyle set.
        /// </summary>
        private void uc_CheckPayType_Load(object sender, EventArgs e) {
            InitControlColor();
            ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
            // Removing the handler on disposal stops the color service's event from holding a
            // reference to this control and repainting it after it is gone.
            this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
        }

        /// <summary>
        /// Paints all three panels with their normal image, so nothing looks selected; _activeSetup
        /// is left unchanged. If the color type is none of the three checked, the images stay as
        /// they were.
        /// </summary>
        private void InitStyle() {
            if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
            } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
            } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
            }
        }

        /// <summary>
        /// Adds four handlers to each panel: enter shows hover, leave restores, press shows active,
        /// and release selects the panel and calls _clickAction. Each handler reads the color type
        /// when it runs, so it follows theme changes. Calling this twice adds a second set, and
        /// each release would then call the action twice.
        /// </summary>
        private void InitEvent() {
            #region 扫码支付
            // Hover artwork only appears on a panel that is not the selected one, so the selected
            // panel keeps its highlight while the pointer is over it.
            this.pnlScanPayType.MouseEnter += (s, e) => {
                if (_activeSetup != 0) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_hover.png");
                }
            };
            // On a panel that is not selected, leaving restores the normal image. On the selected
            // panel it brings back the active image only while the control is active; otherwise it
            // leaves whatever image is showing, which after a press is the active one.
            this.pnlScanPayType.MouseLeave += (s, e) => {
                if (_activeSetup != 0) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");

                } else {
                    if (_isActive) {
                        if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                            this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                            this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                            this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_active.png");
                    }
                }
            };
            // Pressing shows the active image at once, whether or not this panel is selected.
            this.pnlScanPayType.MouseDown += (s, e) => {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_active.png");
            };
            // On release, a panel that was not selected goes back to its normal image before it
            // becomes selected. Example: with scan selected (0), a press and release on the QR
            // panel shows qrcode_active, then qrcode_normal, and sets _activeSetup to 1. The scan
            // panel keeps its old image until Active or InitControlColor repaints the panels.
            this.pnlScanPayType.MouseUp += (s, e) => {
                if (_activeSetup != 0) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                }
                // The index is stored before the callback runs, so the action can read the new
                // selection through Enter.
                this._activeSetup = 0;
                // Throws if Init was given a null delegate; releasing on the already selected
                // panel still calls the action.
                this._clickAction();
            };
            #endregion

            #region 二维码支付
            // QR-code panel, index 1; the same enter, leave, press and release rules as the scan
            // panel.
            this.pnlQrCodePayType.MouseEnter += (s, e) => {
                if (_activeSetup != 1) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_hover.png");
                }
            };
            // The active image is restored here only when index 1 is selected and Active has been
            // called more recently than UnActive.
            this.pnlQrCodePayType.MouseLeave += (s, e) => {
                if (_activeSetup != 1) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                } else {
                    if (_isActive) {
                        if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                            this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                            this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                            this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                    }
                }
            };
            // The press image does not depend on the selection; the release handler decides what
            // stays.
            this.pnlQrCodePayType.MouseDown += (s, e) => {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
            };
            // Example: with QR already selected (1), the press leaves qrcode_active showing, the
            // release skips the reset, the index stays 1 and the action is called again.
            this.pnlQrCodePayType.MouseUp += (s, e) => {
                if (_activeSetup != 1) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                }
                // Selecting through the mouse does not set _isActive; only Active does.
                this._activeSetup = 1;
                this._clickAction();
            };
            #endregion

            #region 现金支付
            // Cash panel. Its hover and leave checks compare against 2 exactly, while the painting
            // methods treat any index other than 0 or 1 as cash. With an index of 5, the cash
            // panel shows cash_active after Active, yet it still gets hover artwork.
            this.cashPanel.MouseEnter += (s, e) => {
                if (_activeSetup != 2) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_hover.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_hover.png");
                }
            };
            // Here too only an index of exactly 2 counts as selected for the restore-active
            // branch.
            this.cashPanel.MouseLeave += (s, e) => {
                if (_activeSetup != 2) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                } else {
                    if (_isActive) {
                        if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                            this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                            this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_active.png");
                        else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                            this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_active.png");
                    }
                }
            };
            // Like the other panels, a press always shows the active image.
            this.cashPanel.MouseDown += (s, e) => {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_active.png");
                else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_active.png");
            };
            // Releasing stores 2 whatever the old value was, which also brings an out-of-range
            // index back into 0 to 2.
            this.cashPanel.MouseUp += (s, e) => {
                if (_activeSetup != 2) {

                    if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                    else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green)
                        this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                }
                // From here on, Up and Down step from the cash position.
                this._activeSetup = 2;
                this._clickAction();
            };
            #endregion
        }
        
        /// <summary>
        /// Call once, before the user can click: it stores the callback, paints every panel normal
        /// and adds the mouse handlers. Load afterwards repaints the selection.
        /// </summary>
        public void Init(PayChannelControl.ResultEnter clickAction) {
            // Stored before the handlers are added so that no release can reach a null field
            // through this path.
            _clickAction = clickAction;

            InitStyle();

            // Handlers are added on each call, which is why Init must not be repeated.
            InitEvent();
        }

        /// <summary>
        /// Marks the control active and highlights the selected panel. Passing -1 keeps the current
        /// index; any other value is stored without a range check. It returns the index now in
        /// force, e.g. Active(-1) with index 1 returns 1 and highlights the QR panel.
        /// </summary>
        public int Active(int setup = 0) {
            _isActive = true;
            // -1 is the only "keep current" value; the default 0 selects the scan panel.
            if (setup != -1)
                _activeSetup = setup;

            // Exactly one panel gets its active image and the other two get normal, so the three
            // images always agree with the index once this runs.
            if (_activeSetup == 0) {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                }
            } else if (_activeSetup == 1) {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                }
            } else {
                // Reached for 2 and for any other value, such as 7 or -3, which all highlight the
                // cash panel while _activeSetup keeps the raw value.
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_active.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_active.png");
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_active.png");
                }
            }

            // Callers get back the stored index, which can lie outside 0 to 2 if they passed such
            // a value.
            return _activeSetup;
        }

        /// <summary>
        /// Only drops the highlight: the index is kept, so a later Active(-1) highlights the same
        /// panel again.
        /// </summary>
        public void UnActive() {
            _isActive = false;
            // InitStyle paints all panels normal and leaves _activeSetup unchanged.
            InitStyle();
        }

        /// <summary>
        /// Moves the selection up one panel and clamps at the scan panel. Example: 1 becomes 0, and
        /// 0 stays 0 and is repainted. An index of 5 becomes 4, which is still painted as cash.
        /// </summary>
        public int Up() {
            _activeSetup--;
            if (_activeSetup < 0)
                _activeSetup = 0;

            // Going through Active also sets _isActive, so Up makes an inactive control active.
            // The index passed is never -1 after the clamp, so it is always stored.
            Active(_activeSetup);

            return _activeSetup;
        }

        /// <summary>
        /// Moves the selection down one panel and clamps at the cash panel. Example: 1 becomes 2, 2
        /// stays 2, and an index of 5 becomes 6 and is clamped to 2.
        /// </summary>
        public int Down() {
            _activeSetup++;
            if (_activeSetup > 2)
                _activeSetup = 2;

            // Like Up, this repaints all three panels and marks the control active.
            Active(_activeSetup);

            return _activeSetup;
        }

        /// <summary>
        /// Reports the current selection with no repaint and no call to the click action; the host
        /// decides what confirming means.
        /// </summary>
        public int Enter() {
            return _activeSetup;
        }

        /// <summary>
        /// Paints the same images as Active for the current index but leaves _isActive untouched. A
        /// theme change while the control is inactive therefore still highlights the selected
        /// panel. Every return ends the method once the matching color type is painted.
        /// </summary>
        private void InitControlColor() {
            if (_activeSetup == 0) {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_active.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                    return;
                }
            } else if (_activeSetup == 1) {
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_normal.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_normal.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_active.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_normal.png");
                    return;
                }
            } else {
                // As in Active, every index other than 0 or 1 paints the cash panel as selected.
                if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.blue) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("blue.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("blue.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("blue.cash_active.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.orange) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("orange.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("orange.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("orange.cash_active.png");
                    return;
                } else if (MelreRo.FenneVex.Application.ColorService.Instance.ColorType == ColorType.green) {
                    this.pnlScanPayType.BackgroundImage = ImagesContainer.GetImage("green.scan_normal.png");
                    this.pnlQrCodePayType.BackgroundImage = ImagesContainer.GetImage("green.qrcode_normal.png");
                    this.cashPanel.BackgroundImage = ImagesContainer.GetImage("green.cash_active.png");
                    return;
                }
            }
        }

        /// <summary>
        /// Raised by ColorService when the theme changes; it repaints with the new color type from
        /// the stored index. Hover or press images on other panels are overwritten until the next
        /// mouse event.
        /// </summary>
        private void Instance_OnAppColorChanged(object sender, EventArgs e) {
            InitControlColor();
        }
    }
}
