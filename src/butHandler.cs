/*
 * Declares a click-callback delegate type taking a sender and event arguments.
 */
using UnityEngine;
public delegate void AVtk2dButtonOnClickDelegate(object sender, System.EventArgs e);
