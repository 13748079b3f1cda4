/*
 * Keeps a queue of BatchItem commands in memory and writes it to PlayerPrefs under the "batch" key
 * after each Store and ClearConsumed, so the queue outlives a restart. Callers take a snapshot
 * with Consume, which marks the current tail, then call ClearConsumed once it is handled; items
 * stored in between are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

namespace Elravan.SharedLogic
{
    public class BatchStorage : IDisposable
    {
        private LinkedList<BatchItem> _items = new LinkedList<BatchItem>();
        private LinkedListNode<BatchItem> _lastConsumedItem;

        /// <summary>
        /// Missing or unreadable stored JSON leaves the queue empty, since ReadFromJson swallows
        /// parse errors.
        /// </summary>
        public BatchStorage()
        {
            var jsonFromStorage = PlayerPrefs.GetString("batch", string.Empty);
            if (string.IsNullOrEmpty(jsonFromStorage))
            {
                return;
            }
            _items = ReadFromJson(jsonFromStorage);
            Debug.Log("batch read from storage = " + jsonFromStorage);
        }

        public int Count => _items.Count;

        public void Store(BatchItem item)
        {
            _items.AddLast(item);
            WriteBatch();
        }

        public List<BatchItem> Consume()
        {
            // On an empty queue the mark becomes null, so a later ClearConsumed does nothing.
            _lastConsumedItem = _items.Last;
            return _items.ToList();
        }

        /// <summary>
        /// With A, B, C consumed and D stored afterwards, this leaves only D.
        /// </summary>
        public void ClearConsumed()
        {
            if (_lastConsumedItem == null)
            {
                return;
            }

            if (_lastConsumedItem == _items.Last)
            {
                _items.Clear();
                _lastConsumedItem = null;
            }
            else
            {
                var newLinkedList = new LinkedList<BatchItem>();
                while (_lastConsumedItem.Next != null)
                {
                    // Values are copied into fresh nodes, because a node cannot belong to two
                    // lists.
                    newLinkedList.AddLast(new LinkedListNode<BatchItem>(_lastConsumedItem.Next.Value));
                    _lastConsumedItem = _lastConsumedItem.Next;
                }
                _items = newLinkedList;
                _lastConsumedItem = null;
            }

            WriteBatch();
        }

        /// <summary>
        /// Clears only memory; the saved PlayerPrefs copy stays.
        /// </summary>
        public void Dispose()
        {
            _items.Clear();
            _lastConsumedItem = null;
        }

        private void WriteBatch()
        {
            PlayerPrefs.SetString("batch", JsonWriter.Serialize(_items));
            PlayerPrefs.Save();
        }

        private LinkedList<BatchItem> ReadFromJson(string json)
        {
            try
            {
                return new LinkedList<BatchItem>(JsonReader.Deserialize<BatchItem[]>(json));
            }
            catch (Exception)
            {
                return new LinkedList<BatchItem>();
            }
        }
    }
}
