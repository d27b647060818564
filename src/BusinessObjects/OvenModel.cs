/*
 * Holds the identifier of an oven model, nested in OvenRevision.
 */
using System;

namespace ChefCommPlus.BusinessObjects
{
    public class OvenModel
    {
        public String OvenModelID { get; set; }
    }
}
