/*
 * Defines the progress callback shape: a sender object plus progress event arguments.
 */
using System;

namespace QuareNex.Event
{
    public delegate void ProgressEventHandler(Object converter, ProgressInfoEventArgs progressInfo);
}
