/*
 * Lets an item of type T point to its previous and next neighbours in a doubly linked list.
 */
using UnityEngine;
 
public interface IEZLinkedListItem<T>
{
	T prev { get; set; }
	T next { get; set; }
}
