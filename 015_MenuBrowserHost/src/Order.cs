using System;
using System.Collections.Generic;

namespace MenuBrowserHost
{
    /// <summary>
    /// Riga d'ordine ricevuta dal menu browser, con il prezzo del listino
    /// </summary>
    internal sealed class Order
    {
        private int _plateId;
        private string _amount;
        private int _sequence;
        private string _description;
        private string _price;

        public Order(int plateId, string amount, int sequence, String description,
                    int idPoolMenu, int idMovTav, int idMainPMix, string billRef, string price, bool isCompPMix,
                    int progrSeq, bool noPrint, int codPiattoKit, int omaggio, string note, int origineOmaggio, string card)
        {
            _plateId = plateId;
            _amount = amount;
            _sequence = sequence;
            _description = description;
            _price = price;
        }

        public int PlateId
        {
            get { return _plateId; }
        }

        public string Amount
        {
            get { return _amount; }
        }

        public int Sequence
        {
            get { return _sequence; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string Price
        {
            get { return _price; }
        }
    }

    internal sealed class OrdersList : List<Order>
    {
    }
}
