/*
 * Declares an empty View subclass with no fields or behavior of its own.
 */
using UnityEngine;

public class OnLoadingView : View
{

}
