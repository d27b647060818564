/*
 * Pairs a revision identifier with its oven model for the printed header.
 */
using System;

namespace ChefCommPlus.BusinessObjects
{
    public class OvenRevision
    {
        public String RevisionID { get; set; }
        public OvenModel OvenModel { get; set; }
    }
}
