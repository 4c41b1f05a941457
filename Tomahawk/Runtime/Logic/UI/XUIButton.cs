/*
 * A clickable UI control that shows one of three images plus a text label and moves between
 * unselected, selected and pressed as focus and activation arrive. Every state change goes through
 * changeState, which feeds setSpriteVisibility and setTextColor, so the visible image and font
 * color follow currentState. OnUpdate drives two timers: a short pressed hold that falls back to
 * selected or unselected, and, while selected, a color cycle that blends between two style colors.
 * Position, rotation, scale, alpha, visibility, readiness and destruction are forwarded to the
 * four child components.
 */
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic.UI.Components;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Logic.UI
{
    public class XUIButton: XUIPlaceableControl
    {
        /// <summary>
        /// The state picks which image is visible and which text style color is used; Pressed is
        /// transient and reverts after a short timer.
        /// </summary>
        protected enum ControlStates
        {
            Unselected,
            Selected,
            Pressed
        }

        [XmlElement("UnselectedImage")]
        public ImageComponent ImageUnselected;

        [XmlElement("SelectedImage")]
        public ImageComponent ImageSelected;

        [XmlElement("PressedImage")]
        public ImageComponent ImagePressed;

        [XmlElement("Text")]
        public TextComponent TextComponent;

        /// <summary>
        /// When false, a selected button keeps the fixed SelectedColor set by setTextColor instead
        /// of cycling.
        /// </summary>
        [XmlAttribute("animate")]
        public bool AnimateOnSelect = true;

        /// <summary>
        /// Length in seconds of one blend leg of the selected color cycle; after each leg the two
        /// colors swap, so a full back-and-forth takes twice this.
        /// </summary>
        [XmlAttribute("animduration")]
        public float AnimationDuration = 0.75f;

        public XUIButton()
        {
            // All four components are created up front so the fields hold objects before
            // OnInitialize and the forwarding methods use them; each image is assigned the
            // "GameState" resource pool.
            TextComponent = new TextComponent();
            ImageUnselected = new ImageComponent();
            ImageSelected = new ImageComponent();
            ImagePressed = new ImageComponent();
            ImageUnselected.ResourcePool = "GameState";
            ImageSelected.ResourcePool = "GameState";
            ImagePressed.ResourcePool = "GameState";
        }

        /// <summary>
        /// Only written by changeState; read by the visibility, color and update logic.
        /// </summary>
        protected ControlStates currentState;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Components are bound to the parent scene's canvas layer before changeState, because
            // the state change immediately sets their visibility and font color.
            ImagePressed.Initialize(ParentUIScene.CanvasLayer);
            ImageSelected.Initialize(ParentUIScene.CanvasLayer);
            ImageUnselected.Initialize(ParentUIScene.CanvasLayer);
            TextComponent.Initialize(ParentUIScene.CanvasLayer);
            
            changeState(ControlStates.Unselected);

            // Pushes the initial render rectangle, rotation and scale so the components are placed
            // before the first render preparation.
            passPositionToSprites();
        }

        protected override void OnPreBeginPlay()
        {
            base.OnPreBeginPlay();

            // The text area is sized to the control's width and height before SetUpText lays the
            // text out, e.g. a 200x40 button gets a 200x40 text box.
            TextComponent.TextSize = new Vector2(Position.Width, Position.Height);

            TextComponent.SetUpText();
        }

        protected void changeState(ControlStates newState)
        {
            // A button awaiting destruction ignores state changes, so calls arriving after marking
            // leave its components alone.
            if (MarkedForDestruction)
            {
                return;
            }

            currentState = newState;

            // Entering Selected restarts the color cycle from SelectedColor toward
            // SelectedAltColor with a full AnimationDuration and raises UpdateRequired.
            if (newState == ControlStates.Selected)
            {
                aColor = TextComponent.TextStyle.SelectedColor;
                bColor = TextComponent.TextStyle.SelectedAltColor;
                colorAnimTimeLeft = AnimationDuration;
                UpdateRequired = true;
            }

            // Visibility and color are reapplied on every change, including a repeat of the
            // current state.
            setSpriteVisibility();
            setTextColor();
        }

        /// <summary>
        /// Exactly one of the three images is shown, matching currentState; the text component's
        /// visibility is not touched here.
        /// </summary>
        private void setSpriteVisibility()
        {
            //set sprites visibility according to new state
            switch (currentState)
            {
                case ControlStates.Pressed:
                    ImagePressed.SetVisibility(true);
                    ImageSelected.SetVisibility(false);
                    ImageUnselected.SetVisibility(false);
                    break;
                case ControlStates.Selected:
                    ImagePressed.SetVisibility(false);
                    ImageSelected.SetVisibility(true);
                    ImageUnselected.SetVisibility(false);
                    break;
                case ControlStates.Unselected:
                    ImagePressed.SetVisibility(false);
                    ImageSelected.SetVisibility(false);
                    ImageUnselected.SetVisibility(true);
                    break;
            }
        }

        /// <summary>
        /// Applies the style's fixed color for the state; while Selected with AnimateOnSelect on,
        /// OnUpdate overrides it each frame with the blended color.
        /// </summary>
        private void setTextColor()
        {
            //change color according to text colors
            switch (currentState)
            {
                case ControlStates.Pressed:
                    TextComponent.SetFontColor(ref TextComponent.TextStyle.PressedColor);
                    break;
                case ControlStates.Unselected:
                    TextComponent.SetFontColor(ref TextComponent.TextStyle.DefaultColor);
                    break;
                case ControlStates.Selected:
                    TextComponent.SetFontColor(ref TextComponent.TextStyle.SelectedColor);
                    break;
            }
        }

        /// <summary>
        /// Showing restores only the image and color for currentState; hiding turns off every image
        /// and the text regardless of state.
        /// </summary>
        protected override void OnChangeVisibility(bool newValue)
        {
            base.OnChangeVisibility(newValue);

            if (newValue)
            {
                setSpriteVisibility();
                TextComponent.SetVisibility(true);
                setTextColor();
            }
            else
            {
                ImagePressed.SetVisibility(false);
                ImageSelected.SetVisibility(false);
                ImageUnselected.SetVisibility(false);
                TextComponent.SetVisibility(false);
            }
        }

        /// <summary>
        /// Runs before rendering, so the components follow any change to renderRect, renderRot,
        /// renderOrigin or renderScale since the last frame.
        /// </summary>
        protected override void OnPrepareSpritesForRendering()
        {
            base.OnPrepareSpritesForRendering();
            passPositionToSprites();
        }

        protected override void OnPositionChange()
        {
            base.OnPositionChange();
        }

        private void passPositionToSprites()
        {
            // All three images get the same rectangle and rotation, so switching state never
            // shifts the visible image.
            ImagePressed.SetPosition(ref renderRect);
            ImageSelected.SetPosition(ref renderRect);
            ImageUnselected.SetPosition(ref renderRect);

            ImagePressed.SetRotation(renderRot, ref renderOrigin);
            ImageSelected.SetRotation(renderRot, ref renderOrigin);
            ImageUnselected.SetRotation(renderRot, ref renderOrigin);

            TextComponent.SetPosition(ref renderRect);
            // Text takes a single scale, the mean of the two axes; a render scale of (1.0, 0.5)
            // gives a font scale of 0.75.
            TextComponent.SetFontScale(0.5f * (renderScale.X + renderScale.Y));
            TextComponent.SetRotation(renderRot, ref renderOrigin);
        }

        protected override void OnFocus()
        {
            base.OnFocus();

            // Gaining focus selects; losing focus unselects, which also stops the color cycle
            // because OnUpdate only animates in Selected.
            changeState(ControlStates.Selected);
        }

        protected override void OnUnfocus()
        {
            base.OnUnfocus();

            changeState(ControlStates.Unselected);
        }

        /// <summary>
        /// Raised with this button as argument on each activation, after the pressed visuals are
        /// applied.
        /// </summary>
        public event ControlUserActivation ButtonPressed;

        protected override void OnUserActivate()
        {
            base.OnUserActivate();
            changeState(ControlStates.Pressed);
            UpdateRequired = true;
            // Pressed is held for 0.1 seconds of update time, counted down by handlePressedTime.
            pressedLeftTime = 0.1f;
            //logic to call function
            if (ButtonPressed != null)
            {
                ButtonPressed(this);
            }
        }

        /// <summary>
        /// Seconds remaining in the pressed state; only meaningful while currentState is Pressed.
        /// </summary>
        private float pressedLeftTime = 0.0f;

        /// <summary>
        /// When the hold runs out the button returns to Selected if still focused, otherwise
        /// Unselected; at 60 updates per second of about 0.0167 s, this takes six or seven updates,
        /// and a return to Selected restarts the color cycle from SelectedColor.
        /// </summary>
        private void handlePressedTime(float elapsedTime)
        {
            pressedLeftTime -= elapsedTime;
            if (pressedLeftTime < 0)
            {
                pressedLeftTime = 0;
                if (this.Focused)
                {
                    changeState(ControlStates.Selected);
                }
                else
                {
                    changeState(ControlStates.Unselected);
                }
            }
        }

        #region aux vars
        /// <summary>
        /// Start and end colors of the current blend leg; they trade places each time a leg
        /// finishes.
        /// </summary>
        private XStyleManager.FontColor aColor;
        private XStyleManager.FontColor bColor;
        private float colorAnimTimeLeft;
        /// <summary>
        /// One instance is reused for every blended color rather than creating one per frame.
        /// </summary>
        private XStyleManager.FontColor _interpColor = new XStyleManager.FontColor();
        #endregion
        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // A switch from Pressed to Selected inside handlePressedTime is seen by the second
            // check, so the blend starts in that same update.
            if (currentState == ControlStates.Pressed)
            {
                handlePressedTime(elapsedTime);
            }

            if (currentState == ControlStates.Selected)
            {
                animateSelectionColorChange(elapsedTime);
            }
        }

        private void animateSelectionColorChange(float elapsedTime)
        {
            if (AnimateOnSelect)
            {
                colorAnimTimeLeft -= elapsedTime;

                // When a leg ends the endpoints swap and the timer resets, making the color
                // ping-pong; that update returns without writing a color, leaving the previous
                // blend on the text.
                if (colorAnimTimeLeft < 0)
                {
                    XStyleManager.FontColor z = this.aColor;
                    this.aColor = this.bColor;
                    this.bColor = z;
                    colorAnimTimeLeft = AnimationDuration;
                    return;
                }

                // ratio runs from 1 down to 0 over a leg, so the color moves from aColor to
                // bColor; e.g. with AnimationDuration 0.75 and 0.375 s left, ratio is 0.5 and red
                // channels of 200 and 100 blend to 100 + 100 × 0.5 = 150.
                float ratio = colorAnimTimeLeft / AnimationDuration;

                //calculate colors
                _interpColor.R = (byte)(bColor.R + (aColor.R - bColor.R) * ratio);
                _interpColor.G = (byte)(bColor.G + (aColor.G - bColor.G) * ratio);
                _interpColor.B = (byte)(bColor.B + (aColor.B - bColor.B) * ratio);
                _interpColor.A = (byte)(bColor.A + (aColor.A - bColor.A) * ratio);

                TextComponent.SetFontColor(ref _interpColor);

            }
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            // Releases the four child components after the base teardown.
            ImageSelected.Destroy();
            ImagePressed.Destroy();
            ImageUnselected.Destroy();
            TextComponent.Destroy();
        }

        protected override bool checkResourcesReady()
        {
            // The button is ready only when the base check and all four components report ready.
            return base.checkResourcesReady() &&
                this.ImagePressed.IsReady() &&
                this.ImageSelected.IsReady() &&
                this.ImageUnselected.IsReady() &&
                this.TextComponent.IsReady();
        }

        protected override void OnAlphaChange(byte newAlpha)
        {
            base.OnAlphaChange(newAlpha);

            // Alpha is copied to every component so a fade applies to images and text together.
            this.ImageSelected.Alpha = newAlpha;
            this.ImagePressed.Alpha = newAlpha;
            this.ImageUnselected.Alpha = newAlpha;
            this.TextComponent.Alpha = newAlpha;
        }
    }
}
