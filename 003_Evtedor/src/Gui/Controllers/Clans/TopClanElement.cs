/*
 * Shows one clan's row in a clan ranking carousel. TopClanData pairs a clan with its place, and
 * TopClanElement renders that pair. InitEnvironment must run before Init, because Init reads the
 * viewer's clan id, the clan def and the rating-change flag that InitEnvironment stores. A click
 * hands the bound clan back through the stored callback.
 */
using System;
using Evtedor.Clans;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    /// <summary>
    /// Holds the clan and its place. Only the constructor assigns values, and it sets just ClanData
    /// and Place.
    /// </summary>
    public class TopClanData
    {
        public TopClanData(ClanDataBase data, int place)
        {
            ClanData = data;
            Place = place;
        }
        public ClanDataBase ClanData { get; private set; }
        public int Place { get; private set; }
        public int TopPlacementChange { get; private set; }
        public bool NewInTop { get; private set; }
    }

    public class TopClanElement : MonoBehaviour, ICarouselItem<TopClanData>
    {
        [SerializeField] private Image _back;
        [SerializeField] private Text _placeText;
        [SerializeField] private Image _placeImage;
        [SerializeField] private PlacementChangeItem _placeChange;
        [SerializeField] private ClanLogoRenderer _logoRenderer;
        [SerializeField] private Text _nameText;
        [SerializeField] private Text _members;
        [SerializeField] private Text _ratingText;
        [SerializeField] private SpritesMap _spritesMap;
        
        private string _clanId;
        private ClanDef _clanDef;
        private bool _showRatingChange;
        private Action<ClanDataBase> _clickCallback;
        
        public TopClanData Data { get; private set; }
        
        public RectTransform Rect { get { return transform as RectTransform; } }
        
        /// <summary>
        /// Stores settings shared by every row. Init reads them each time it binds data, so
        /// changing them later affects only rows bound after the change.
        /// </summary>
        public void InitEnvironment(string clanId, ClanDef clanDef, bool showRatingChange, Action<ClanDataBase> clickCallback)
        {
            _clanId = clanId;
            _clanDef = clanDef;
            _showRatingChange = showRatingChange;
            _clickCallback = clickCallback;
        }

        public void Init(TopClanData data)
        {
            Data = data;
            _placeText.text = "" + data.Place;
            if (_showRatingChange)
            {
                _placeChange.Init(Data.TopPlacementChange, false, Data.NewInTop);
            }
            else
            {
                _placeChange.Hide();
            }
            // Places below 4 get their own sprite and the rest share one: Place 2 maps to
            // "place2", while Place 7 maps to "place".
            _placeImage.sprite = _spritesMap.GetSprite((Data.Place < 4) ? "place" + Data.Place : "place");
            _placeImage.SetNativeSize();
            _logoRenderer.Init(new ClanLogo(data.ClanData.logo), _clanDef);
            _nameText.text = data.ClanData.name;
            _members.text = "" + data.ClanData.members.Count;
            _ratingText.text = Formatter.SplitNumber(data.ClanData.rating);
            // The row is highlighted only when its clan id equals the clanId given to
            // InitEnvironment.
            _back.sprite = _spritesMap.GetSprite(data.ClanData.id == _clanId ? "back_selected" : "back_normal");
        }
        
        public void Clear()
        {
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Sends the clan from the most recent Init. Without a callback, a click does nothing.
        /// </summary>
        public void OnClicked()
        {
            if(_clickCallback != null)
            {
                _clickCallback(Data.ClanData);
            }
        }
    }
}
