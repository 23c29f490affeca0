/*
 * Pairs an operator's symbol with a wordier description. PersonFieldInt_CrewBirthyear names this
 * type as the control type of its operator parameter, whose default is "<>".
 */
namespace Cyretix.DatabaseQuery
{
    class FieldOperator
    {
        private string _symbol;
        private string _verbose;

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Verbose
        {
            get { return _verbose; }
            set { _verbose = value; }
        }

        public FieldOperator(string symbol, string verbose)
        {
            _symbol = symbol;
            _verbose = verbose;
        }
    }
}
