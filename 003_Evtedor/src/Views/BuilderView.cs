/*
 * Drives a builder that walks to a target map item, works at random points around its edge, and
 * walks back to a base or disappears. StartWork subscribes to the target's movement and either
 * appears at a start item first or walks straight away. Update moves toward a waypoint that
 * UpdateMiddleDestPoint places at an obstacle corner, and replans at each waypoint. On arrival,
 * OnMoveComplete plays the work animation and sound, and OnWorkComplete later sends the builder to
 * a new random edge point. EndWork drops the target and either walks to the base or starts
 * disappearing. Released fires when disappearing begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elravan.Audio;
using UnityEngine;
using Evtedor.Battle.Visualization;
using Evtedor.Views;
using Evtedor.Views.Common;
using Evtedor.Models;
using Evtedor.Utils;

namespace Evtedor.Views
{
	public class BuilderView : MonoBehaviour
	{
		public event Action<BuilderView> Released;

		private IMapItemView Target
		{
			get
			{
				// While working this is the target. After EndWork it is the base, which may be
				// null.
				return _target ?? _base;
			}
		}

		[SerializeField]
		private Vector2 _startOffset;
		[SerializeField]
		private float _speed;
		[SerializeField]
		private float _appearDuration;
		[SerializeField]
		private float _disappearDuration;
		[SerializeField]
		private float _workDuration;
		[SerializeField]
		private float _offset;

		[SerializeField]
		private SkinMeshAnimator _animator;

		public int MapItemId
		{
			get { return Target.ItemId; }
		}

		private IMapItemView _target;
		private IMapItemView _base;

		private Vector3 _middleDestPoint;
		private Vector3 _destPoint;
		private Vector3 _speedVector;
		/// <summary>
		/// This is true once the builder stands at its destination. Obstacle lookup then just
		/// returns Target's coords and size.
		/// </summary>
		private bool _reached;

		/// <summary>
		/// Obstacles already detoured around during the current walk. They are reset per walk so
		/// each one is used for a waypoint at most once.
		/// </summary>
		private List<IMapItemView> _prevNearestItems;

		private string _currentWorkAnimation;


		public void StartWork(IMapItemView targetMapItemView, IMapItemView startMapItem)
		{
			_reached = false;

			_target = targetMapItemView;
			_target.StopMoving += OnTargetStoppedMoving;
			_target.CoordsChanged += OnTargetCoordsChanged;
			_base = null;

			if (startMapItem != null)
			{
				// When starting from the target itself, the builder skips appearing and walking
				// and begins work at a random edge point.
				if (_target == startMapItem)
				{
					transform.position = GetNextRandomPosition();
					OnMoveComplete();
				}
				else {
					transform.position = startMapItem.Coords + Evtedor.Utils.Converter.Vector2ToVector3(_startOffset);
					_animator.PlayAnimation(AnimationType.Idle);

					// The builder idles at the start item for _appearDuration and then walks from
					// its start position.
					StartCoroutine(OnAppeared(startMapItem));
				}
			}
			else
			{
				// This is the restart path from OnTargetStoppedMoving: walk from where the builder
				// stands to a fresh edge point.
				WalkToTarget(transform.position);
			}
		}
		
		public void EndWork(IMapItemView targetMapItemModel)
		{
			_reached = false;
				
			DisposeTargetMapItem();
			_base = targetMapItemModel;

			// This cancels a pending appear or work-complete coroutine so it cannot send the
			// builder back to the old target.
			StopAllCoroutines();

			if (_base != null)
			{
				WalkToTarget(transform.position, GetStartPosition(_base));
			}
			else
			{
				_reached = true;
				_speedVector = Vector3.zero;
				StopWorkSound();
				_animator.PlayAnimation(AnimationType.Idle);

				StartCoroutine(OnDisappeared());
			}
		}

		private void DisposeTargetMapItem()
		{
			if (_target != null)
			{
				_target.StopMoving -= OnTargetStoppedMoving;
				_target.CoordsChanged -= OnTargetCoordsChanged;
				_target = null;
			}
		}

		private void WalkToTarget(Vector3 currentPos)
		{
			WalkToTarget(currentPos, GetNextRandomPosition());
		}

		private void WalkToTarget(Vector3 currentPos, Vector3 destPoint)
		{
			_destPoint = destPoint;
			_prevNearestItems = new List<IMapItemView>();
			
			UpdateMiddleDestPoint(currentPos);

			_animator.PlayAnimation(AnimationType.Walk);

			StopWorkSound();
		}

		private void StopWorkSound()
		{
			// Only these two work animations have looping sounds. The name comes from the last
			// PlayAnimation(Work) call.
			if (_currentWorkAnimation == "work01")
			{
				Elravan.Audio.AudioSystem.Instance.StopSoundLoop("sound_builder_knock");
			}
			else if (_currentWorkAnimation == "work02")
			{
				Elravan.Audio.AudioSystem.Instance.StopSoundLoop("sound_builder_spin");
			}
		}
		
		private Vector3 GetStartPosition(IMapItemView startMapItem)
		{
			int size = startMapItem.Size;
			Rect startZone = new Rect(0, 0, size, size);
			// An offset inside the item's square [0, size) is rounded to grid integers. Either
			// way, the point is then pushed outward by the perimeter offset.
			Vector2 projection = !startZone.Contains(_startOffset) ? _startOffset : new Vector2(Mathf.RoundToInt(_startOffset.x), Mathf.RoundToInt(_startOffset.y));
			Vector2 perimeterOffset = GetPerimeterOffset(startMapItem, projection);


			return startMapItem.Coords + Evtedor.Utils.Converter.Vector2ToVector3(projection + perimeterOffset);
		}

		private void GetNearestObstacle(Vector3 position, out Vector3 coords, out float size)
		{
			coords = Target.Coords;
			size = Target.Size;
			if (_reached)
			{
				return;
			}

			float minDistance = float.MaxValue;
			// The ray starts half a unit up and points at a spot one unit above _destPoint. Its
			// length is unlimited, so items past the destination can also be hit.
			RaycastHit[] hits = Physics.RaycastAll(position + Vector3.up * 0.5f, Vector3.up * 0.5f + _destPoint - position);
			IMapItemView item = null;
			foreach (RaycastHit hit in hits)
			{
				if (hit.collider != null && hit.collider.gameObject != null)
				{
					IMapItemView obstacle = hit.collider.gameObject.GetComponent<MapItemBase>() as IMapItemView;
					float distance = (hit.collider.gameObject.transform.position - position).sqrMagnitude;
					if (obstacle != null && !_prevNearestItems.Contains(obstacle) && distance < minDistance)
					{
						coords = hit.collider.gameObject.transform.position;
						size = obstacle.Size;
						minDistance = distance;
						item = obstacle;
					}
				}
			}
			// The chosen item is recorded even when it is null because nothing qualified.
			_prevNearestItems.Add(item);
		}

		private void UpdateMiddleDestPoint(Vector3 currentPos)
		{
			Vector3 obstaclePosition;
			float obstacleSize;
			GetNearestObstacle(currentPos, out obstaclePosition, out obstacleSize);

			_middleDestPoint = _destPoint;
			// This is the destination relative to the obstacle's centre. A corner is only taken
			// when it lies on the same side in both x and z.
			Vector3 dest = _destPoint - (obstaclePosition + new Vector3(obstacleSize / 2, 0, obstacleSize / 2));
			float minDistance = float.MaxValue;
			Vector2[] offsets =
				{
					new Vector2(-_offset, -_offset), 
					new Vector2(obstacleSize + _offset, -_offset),
					new Vector2(-_offset, obstacleSize + _offset), 
					new Vector2(obstacleSize + _offset, obstacleSize + _offset)
				};
			foreach (var offset in offsets)
			{
				Vector3 next = Evtedor.Utils.Converter.Vector2ToVector3(offset) + obstaclePosition;
				Vector3 nextVector = next - currentPos;
				if (nextVector.sqrMagnitude < float.Epsilon)
				{
					continue;
				}
				// Example: an obstacle at the origin with size 2, _offset 0.5, destination (5, 0,
				// 5), builder at (-3, 0, -3). Every corner vector has positive x and z, and the
				// nearest corner, (-0.5, -0.5), becomes the waypoint. If no corner qualifies, the
				// builder heads straight for _destPoint.
				if (dest.x * nextVector.x >= 0 && dest.z * nextVector.z >= 0 && nextVector.sqrMagnitude < minDistance)
				{
					minDistance = nextVector.sqrMagnitude;
					_middleDestPoint = next;
				}
			}

			_speedVector = (_middleDestPoint - transform.position).normalized * _speed;
			transform.rotation = Quaternion.LookRotation(_speedVector);
		}

		private void Update()
		{
			if (_speedVector != Vector3.zero)
			{
				// A target counts as reached when it is within one frame's step. For example,
				// speed 2 at 0.02 s per frame gives a step of 0.04, or 0.0016 squared.
				float sqrTranslateValue = _speed * Time.deltaTime * _speed * Time.deltaTime;
				Vector3 distanceToDest = transform.position - _destPoint;
				if (distanceToDest.sqrMagnitude > sqrTranslateValue)
				{
					if ((transform.position - _middleDestPoint).sqrMagnitude > sqrTranslateValue)
					{ 
						transform.position += _speedVector * Time.deltaTime;
					}
					else
					{ 
						transform.position = _middleDestPoint;
						// After snapping onto the waypoint, the route is replanned from there with
						// the next obstacle that has not been used yet.
						UpdateMiddleDestPoint(transform.position);
					}
				}
				else
				{
					transform.position = _destPoint;
					OnMoveComplete();
				}
			}
		}

		private Vector3 GetNextRandomPosition()
		{
			int size = _target.Size;
			// |r| mod size gives the position along an edge, and |r| / size picks the bottom (0)
			// or right (1) edge. A negative r swaps the axes onto the left or top edge. For
			// example, size 4 and r = -5.5 give (4, 1.5), then (1.5, 4).
			float randomValue = UnityEngine.Random.Range(-size * 2f, size * 2f);
			float positionValue = Mathf.Abs(randomValue) % size;
			int quadrant = (int)Mathf.Abs(randomValue) / size;

			Vector2 position = (quadrant != 0) ? new Vector2(size, positionValue) : new Vector2(positionValue, 0);
			if (randomValue < 0)
			{
				position = new Vector2(position.y, position.x);
			}

			return _target.Coords + Evtedor.Utils.Converter.Vector2ToVector3(position + GetPerimeterOffset(_target, position));
		}

		private Vector2 GetPerimeterOffset(IMapItemView mapItem, Vector2 position)
		{
			Vector2 center = Vector2.one * mapItem.Size/2 - position;
			Vector2 normal = -center.normalized;
			// The direction from the item's centre is scaled so its larger component equals
			// _offset, which traces a square ring. For example, size 2 and position (0, 2) give
			// centre (1, -1) and an offset of (-1, 1) * _offset.
			return normal * _offset / Mathf.Max(Mathf.Abs(normal.x), Mathf.Abs(normal.y));
		}

		private Vector3 GetCenterPoint(IMapItemView mapItem)
		{
			float center = mapItem.Size / 2f;
			return mapItem.Coords + new Vector3(center, 0, center);
		}

		private void OnMoveComplete()
		{
			_reached = true;
			_speedVector = Vector3.zero;
			transform.rotation = Quaternion.LookRotation(GetCenterPoint(Target) - transform.position);

			// A null _target means the builder has walked back to its base, so it idles and
			// disappears there.
			if (_target != null)
			{
				_currentWorkAnimation = _animator.PlayAnimation(AnimationType.Work);

				StartCoroutine(OnWorkComplete());

				// The looping sound starts only in the location game state.
				if (GameStateManager.GameState.IsLocation)
				{
					if (_currentWorkAnimation == "work01")
					{
						Elravan.Audio.AudioSystem.Instance.PlaySound("sound_builder_knock", 1, true);
					}
					else if (_currentWorkAnimation == "work02")
					{
						Elravan.Audio.AudioSystem.Instance.PlaySound("sound_builder_spin", 1, true);
					}
				}
			}
			else
			{
				_animator.PlayAnimation(AnimationType.Idle);

				StartCoroutine(OnDisappeared());
			}

			
		}

		private IEnumerator OnAppeared(IMapItemView startMapItem)
		{
			yield return new WaitForSeconds(_appearDuration);

			WalkToTarget(GetStartPosition(startMapItem));
		}

		private IEnumerator OnDisappeared()
		{
			// Listeners are told at the start of disappearing. The object itself is destroyed
			// _disappearDuration later.
			if (Released != null)
			{
				Released(this);
			}
			yield return new WaitForSeconds(_disappearDuration);

			Destroy(gameObject);
		}

		private IEnumerator OnWorkComplete()
		{
			yield return new WaitForSeconds(_workDuration);

			WalkToTarget(transform.position);
		}


		private void OnDestroy()
		{
			// A builder destroyed while working at its target (its map torn down) stops its work
			// sound loop.
			if (_reached && _target != null && _speedVector == Vector3.zero && Elravan.Audio.AudioSystem.Instance != null)
			{
				StopWorkSound();
			}
			DisposeTargetMapItem();
			_base = null;
			Released = null;
		}

		private void OnTargetStoppedMoving()
		{
			var oldTarget = _target;
			// Unsubscribing first keeps StartWork from registering the handlers twice. StartWork
			// then walks from the current spot to a new edge point of the same target.
			DisposeTargetMapItem();
			StartWork(oldTarget, null);
		}

		private void OnTargetCoordsChanged(Vector3 coords)
		{
			OnTargetStoppedMoving();
		}
	}
}
