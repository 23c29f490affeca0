/*
 * Callback signature for query-history changes; it gets only the event arguments, with no sender
 * parameter.
 */
namespace Cyretix.DatabaseQuery
{
    public delegate void QueryHistoryChangedHandler(QueryHistoryChangedEventArgs e);
}
