/*
 * Describes one substance flow through a unit, with its packaging and clustering kept as enum
 * names in strings. It works out the mass per package, and the mass moved per handling step, from
 * the constants in Constant. The subclasses add only a loading field or nothing.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class TStofstRoomData
    {
        public TStof stof { get; set; }
        public string Emballage { get; set; }
        public string Clustering { get; set; }
        public double Doorzet { get; set; }
        public double Opslag { get; set; }
        public double StukgoedVerlading { get; set; }
        public double Frtransdag { get; set; }
        public double MperO { get; set; }
        public double resprop1 { get; set; }
        public double vullingsGraad { get; set; }
        public double tijdfractie { get; set; }

        /// <summary>
        /// Filling degree and time fraction start at 1, while every other number starts at 0.
        /// </summary>
        public TStofstRoomData()
        {
            vullingsGraad = 1;
            tijdfractie = 1;
        }

        /// <summary>
        /// Compares Emballage with enum names. Bigbags and IBC share MperIBC, and an empty, null or
        /// unknown packaging gives 0.
        /// </summary>
        public double MassaPerVerpakking()
        {
            double result = 0;
            if (Emballage == TEmballage.twZakken.ToString())
            {
                result = Constant.MperZak;
            }
            else if (Emballage == TEmballage.twVaten.ToString())
            {
                result =  Constant.MperVat;
            }
            else if (Emballage == TEmballage.twBigbags.ToString() || Emballage == TEmballage.twIBC.ToString())
            {
                result = Constant.MperIBC;
            }
            else if (Emballage == (TEmballage.twTanktainers.ToString()))
            {
                result = Constant.MperTankTainer;
            }

            return result;
        }

        /// <summary>
        /// Works from the given strings, not from Emballage and Clustering, and sets only
        /// StukgoedVerlading. The result is the package mass times the number of packages per unit.
        /// Bags on pallets give NzakPerPallet × MperZak, and bags in boxcontainers give
        /// NPalletPerContainer × NzakPerPallet × MperZak. Drums use the same per-pallet count.
        /// </summary>
        public void UpdateStukgoedverlading(string emb, string clus)
        {
            // Reset first, so an unknown packaging or clustering, or a throw below, leaves 0.
            StukgoedVerlading = 0;
            if (emb == TEmballage.twZakken.ToString())
            {
                if (clus == TClustering.GeenClustering.ToString())
                {
                    StukgoedVerlading = Constant.MperZak;
                }
                else if (clus == TClustering.Pallets.ToString())
                {
                    StukgoedVerlading = Constant.NzakPerPallet * Constant.MperZak;
                }
                else if (clus == TClustering.Boxcontainers.ToString())
                {
                    StukgoedVerlading = Constant.NPalletPerContainer * Constant.NzakPerPallet * Constant.MperZak;
                }
            }
            else if (emb == TEmballage.twVaten.ToString())
            {
                if (clus == TClustering.GeenClustering.ToString())
                {
                    StukgoedVerlading = Constant.MperVat;
                }
                else if (clus == TClustering.Pallets.ToString())
                {
                    StukgoedVerlading = Constant.NzakPerPallet * Constant.MperVat;
                }
                else if (clus == TClustering.Boxcontainers.ToString())
                {
                    StukgoedVerlading = Constant.NPalletPerContainer * Constant.NzakPerPallet * Constant.MperVat;
                }
            }
            else if (emb == TEmballage.twBigbags.ToString() || emb == TEmballage.twIBC.ToString())
            {
                // Bigbags and IBC allow only boxcontainers or no clustering; pallets or any other
                // value throw.
                if (clus == TClustering.Boxcontainers.ToString())
                {
                    StukgoedVerlading = Constant.NIbcPerContainer * Constant.MperIBC;
                }
                else if (clus == TClustering.GeenClustering.ToString())
                {
                    StukgoedVerlading = Constant.MperIBC;
                }
                else
                    throw new Exception("Clustering van Bigbags en IBC alleen in boxconatiners");
            }
            else if (emb == (TEmballage.twTanktainers.ToString()))
            {
                // Tanktainers cannot be clustered, so any value other than GeenClustering throws.
                if (clus == TClustering.GeenClustering.ToString())
                {
                    StukgoedVerlading = Constant.MperTankTainer;
                }
                else
                    throw new Exception("Clustering van tanktainers niet mogelijk");
            }
        }
    }

    [Serializable]
    public class TStofstroomoverslag : TStofstRoomData
    {
        public string Laden { get; set; }
    }

    [Serializable]
    public class TStofstroomosschipbulk : TStofstroomoverslag
    {

    }

    [Serializable]
    public class TstofstroomAfvulunit : TStofstRoomData
    {

    }
}
