/*
 * Lists the removed heroes, with one RemovedHeroItem for each given id that still exists in the
 * player's hero data, under a localized title and description.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

using Evtedor.Gui.Controllers.Elements;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

using Locale = Elravan.Locale.Locale;


namespace Evtedor.Gui.Controllers
{
    public class HeroRemovedDialog : GuiController
    {
        [SerializeField]
        private StretchedTitle _title = null;
        [SerializeField]
        private Text _description = null;
        [SerializeField]
        private RectTransform _heroesContainer = null;
        [SerializeField]
        private GameObject _heroItemPrefab = null;


        public void Init(IEnumerable<string> removedHeroes)
        {
            _title.SetText(Locale.TryGet("heroes_remove_redundunt_title"), useUpperCase: true);
            // The count shown in the description includes every given id, even ids that are
            // skipped below.
            _description.text = Locale.TryGet("heroes_remove_redundunt_desc", removedHeroes.Count());
            
            foreach (string heroId in removedHeroes)
            {
                // An id that is missing from the player's heroes gets no item.
                if (!_logic.Data.self.heroes.ContainsKey(heroId))
                {
                    continue;
                }

                Hero hero = _logic.Data.self.heroes[heroId];
                var instance = _heroItemPrefab.InstantiateInParent<RemovedHeroItem>(_heroesContainer);

                // The definition is looked up by the hero's own heroId rather than by the
                // dictionary key. It supplies the name and small icon, while the level comes from
                // the hero instance.
                HeroDef def = _logic.Defs.heroes[hero.heroId];
                instance.Init(def.name, def.smallIcon, hero.level);
            }
        }
    }
}
