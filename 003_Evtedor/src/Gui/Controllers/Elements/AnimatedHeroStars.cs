/*
 * Shows a row of hero stars, each driven by an Animator with empty, filled and animated-fill
 * states. AnimatedHeroStar remembers the last state asked for and replays it every Update.
 * AnimatedHeroStars builds or resizes its star array in Init and reuses existing instances. It
 * fills stars either at once or one by one through a coroutine. A fill animation requested while
 * the object is inactive is started later, in OnEnable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AnimatedHeroStar : MonoBehaviour
    {
        [SerializeField]
        private Animator _animator;

        /// <summary>
        /// Starts as the empty state, so Update has a valid state before SetFilled is called.
        /// </summary>
        private string _stateName = "EmptyStar";

        public void SetFilled(bool filled, bool animate)
        {
            if(filled)
            {
                if(animate)
                {
                    _stateName = "AnimatedFilledStar";
                }
                else
                {
                    _stateName = "FilledStar";
                }
            }
            else
            {
                _stateName = "EmptyStar";
            }
            _animator.Play(_stateName);
        }

        // The animator doesn't play if the gameObject is deactivated in the same frame
        // https://answers.unity.com/questions/534821/animator-playstate-doesnt-update-when-it-should-if.html
        void Update()
        {
            // Replaying every frame reapplies the chosen state after the object is reactivated.
            _animator.Play(_stateName);
        }
    }

    
    public class AnimatedHeroStars : HeroStarsBase
    {
        [SerializeField]
        private GameObject _starPrefab;

        /// <summary>
        /// Null before Init and after Clear.
        /// </summary>
        private AnimatedHeroStar[] _stars;
        /// <summary>
        /// Kept so that a new animation request can stop the one still running.
        /// </summary>
        private IEnumerator _currentStarCoroutine;

        /// <summary>
        /// Set when AnimateStarFill is called while the object is inactive in the hierarchy,
        /// because a coroutine cannot start there.
        /// </summary>
        private bool _startCoroutineOnEnable;

        /// <summary>
        /// Existing stars are reused and the rest are created. For example, going from 5 stars to
        /// Init(3, 2) destroys stars 3 and 4, shrinks the array to 3, fills stars 0 and 1 and
        /// leaves star 2 empty, all without animation. Going from 3 to 5 keeps the first three and
        /// creates two more.
        /// </summary>
        public override void Init(int capacity, int value, TextAnchor alignment, Vector2? starImageSize = null)
        {
            int oldCapacity = 0;
            if (_stars != null)
            {
                oldCapacity = _stars.Length;
                for(int i=capacity; i<oldCapacity; ++i)
                {
                    Destroy(_stars[i].gameObject);
                }
                Array.Resize(ref _stars, capacity);
            }
            else
            {
                _stars = new AnimatedHeroStar[capacity];
            }
            
            for(int starIndex=0; starIndex<capacity; ++starIndex)
            {
                AnimatedHeroStar starInstance;
                if (starIndex < oldCapacity)
                {
                    starInstance = _stars[starIndex];
                }
                else
                {
                    starInstance = _stars[starIndex] = _starPrefab.InstantiateInParent<AnimatedHeroStar>(transform);
                }


                starInstance.SetFilled(starIndex < value, false);
            }
        }

        public override void Clear()
        {
            foreach(var star in _stars)
            {
                Destroy(star.gameObject);
            }
            // Setting the array to null makes the next Init build a fresh array instead of
            // resizing.
            _stars = null;
        }

        public void SetStarsFill(int count)
        {
            for (int i = 0; i < _stars.Length; ++i)
            {
                _stars[i].SetFilled(i < count, false);
            }
        }

        /// <summary>
        /// Any running fill is stopped first. Stars it has already filled stay filled.
        /// </summary>
        public void AnimateStarFill(int start, int count)
        {
            if(_currentStarCoroutine != null)
            {
                StopCoroutine(_currentStarCoroutine);
            }
            _currentStarCoroutine = StarFillAnimationCoroutine(start, count);
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(_currentStarCoroutine);
            }
            else
            {
                _startCoroutineOnEnable = true;
            }
        }

        void OnEnable()
        {
            if(_startCoroutineOnEnable)
            {
                StartCoroutine(_currentStarCoroutine);
                _startCoroutineOnEnable = false;
            }
        }

        /// <summary>
        /// Waits one second, then fills one star every 0.2 s. For example, start 2 and count 3 fill
        /// stars 2, 3 and 4 at about 1.0, 1.2 and 1.4 s.
        /// </summary>
        private IEnumerator StarFillAnimationCoroutine(int start, int count)
        {
            yield return new WaitForSeconds(1);

            for(int i=start; i<start+count; ++i)
            {
                var starInstance = _stars[i];
                starInstance.SetFilled(true, true);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
