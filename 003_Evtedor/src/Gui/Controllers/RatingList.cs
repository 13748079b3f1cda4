/*
 * Shows the top-player rating list in a vertical carousel, plus connected or disconnected blocks
 * for social accounts. Init must run first: it stores the shared logic and GUI manager that every
 * created frame receives, styles the social button for the current platform, and clears the
 * scroller. InitRatingList then builds ranked entries and a new carousel, which calls Create
 * through ICarouselFactory to make each frame.
 */
using UnityEngine;
using Elravan.Social;
using System.Collections.Generic;
using System;
using Evtedor.Social;
using Elravan.Gui;
using Assets.Evtedor.Gui.Controllers;
using Evtedor.Gui.Carousel;
using UnityEngine.UI;
using Evtedor.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Locale;
using Helpshift;
using Evtedor.Mellano;


using Evtedor.Social.SocialButtonClickHandlers;
using Assets.Scripts.Evtedor.Social;

namespace Evtedor.Gui.Controllers
{
    public class RatingList : MonoBehaviour, IDisposable, ICarouselFactory<TopPlayerGameData>
    {
        [SerializeField]
        private TopPlayerFrame _playerFramePrefab;

        [SerializeField]
        public RectTransform _connectedBlock;

        [SerializeField]
        public RectTransform _disconnectedBlock;

        [SerializeField]
        public RectTransform _friendsContent;

        [SerializeField]
        public Sprite _gameServiceIcon;

        [SerializeField]
        public Sprite _gameCenterIcon;

        [SerializeField]
        public Color _gameServiceColor;

        [SerializeField]
        public Color _gameCenterColor;

        [SerializeField]
        public FacebookButton _facebookButton;

        [SerializeField]
        public Button _socialButton;

        [SerializeField]
        public Image _socialButtonIcon;

        [SerializeField]
        public Text _disconnectedFacebookText;

        [SerializeField]
        public Text _disconnectedSocialText;

        [SerializeField]
        private CarouselVerticalScroller _scroller;

        private SocialPlatform _curPlatform;

        private ISharedLogic _sharedLogic;
        private GuiManager _guiManager;

        private bool _showRatingChanges;

        /// <summary>
        /// Frames are created under the scroller content and receive the logic, GUI manager and
        /// rating-changes flag stored by Init and InitRatingList, so those fields must be set
        /// before the carousel asks for items.
        /// </summary>
        public ICarouselItem<TopPlayerGameData> Create()
        {
            var item = _playerFramePrefab.gameObject.InstantiateInParent<TopPlayerFrame>(_scroller.Content, false);
            item.InitEnvironment(_sharedLogic, _guiManager, _showRatingChanges);

            return item;
        }

        private Carousel<TopPlayerGameData> _carousel;

        public void Init(ISharedLogic logic, GuiManager guiManager, Evtedor.DataCenter dataCenter, SocialPlatform platform)
        {
            _sharedLogic = logic;
            _guiManager = guiManager;
            _curPlatform = platform;

            // Google uses the game service color and icon; any other platform uses the game center
            // ones.
            var color = _curPlatform == SocialPlatform.Google ? _gameServiceColor : _gameCenterColor;
            var buttonColors = new ColorBlock();
            var normalColor = color;
            buttonColors.normalColor = normalColor;
            // The pressed color is the normal color scaled to 80 percent per channel, e.g. (1,
            // 0.5, 0) becomes (0.8, 0.4, 0); alpha is left at its default.
            buttonColors.pressedColor = new Color(normalColor.r * 0.8f, normalColor.g * 0.8f, normalColor.b * 0.8f);
            buttonColors.highlightedColor = normalColor;
            buttonColors.disabledColor = normalColor;
            buttonColors.colorMultiplier = 1;
            buttonColors.fadeDuration = 0.1f;


            _socialButtonIcon.sprite = _curPlatform == SocialPlatform.Google ? _gameServiceIcon : _gameCenterIcon;
            // SetNativeSize resizes the image to the chosen sprite, since the two platform icons
            // are separate sprites.
            _socialButtonIcon.SetNativeSize();

            _socialButton.colors = buttonColors;
            _facebookButton.InitInvite(logic, new FacebookInviteHandler(_sharedLogic, _guiManager));

            _disconnectedFacebookText.text = Locale.TryGet("connect_facebook_reason");
            _disconnectedSocialText.text = Locale.TryGet(_curPlatform == SocialPlatform.Google ? "connect_game_service_reason" : "connect_game_center_reason");

            _scroller.Clear();
        }

        public void Dispose()
        {
            _facebookButton.Dispose();
        }

        /// <summary>
        /// A null list returns early and leaves the current entries in place. Otherwise the
        /// scroller is cleared and each player gets a 1-based rank from their list position, so the
        /// first entry is rank 1.
        /// </summary>
        public void InitRatingList(List<PlayerGameData> ratingData, bool showRatingChanges)
        {
            if (ratingData == null)
            {
                return;
            }

            _scroller.Clear();

            var data = new List<TopPlayerGameData>();

            for (var i = 0; i < ratingData.Count; i++)
            {
                data.Add(new TopPlayerGameData(ratingData[i], i + 1));
            }

            // Stored before the carousel is built, because the carousel's Init may call Create,
            // which reads this flag.
            _showRatingChanges = showRatingChanges;

            _carousel = new Carousel<TopPlayerGameData>(_scroller, this);
            _carousel.Init(data);
        }

        /// <summary>
        /// Exactly one of the two blocks is visible at a time.
        /// </summary>
        public void SetConnected(bool connected)
        {
            _connectedBlock.gameObject.SetActive(connected);
            _disconnectedBlock.gameObject.SetActive(!connected);
        }
    }
}
