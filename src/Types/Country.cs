/*
 * Builds a list of countries from the cultures installed on the machine and looks countries up by
 * their ISO codes. The list is filled on the first read of AllCountries and cached in a static
 * field. Parse and DefaultCountry both search it. Two countries are equal only when the English
 * name and both codes match, which lets the loader drop duplicates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;

namespace ELLEDEX.Monitor.Installer.Types
{
    internal class Country
    {
        /// <summary>
        /// Null until AllCountries first runs; after that it is the cache that every later read
        /// copies.
        /// </summary>
        private static List<Country> allCountries;

        private readonly string code;
        public string Code2Letters => code2Letters;
        private readonly string code2Letters;

        private readonly string name;

        private Country(string name, string code, string code2Letters)
        {
            this.name = name;
            this.code = code;
            this.code2Letters = code2Letters;
        }

        [NotNull]
        [ItemNotNull]
        public static IEnumerable<Country> AllCountries
        {
            get
            {
                if (allCountries != null)
                    return allCountries.ToArray();

                allCountries = new List<Country>();
                foreach (CultureInfo cultureInfo in CultureInfo.GetCultures(CultureTypes.SpecificCultures |
                                                                            CultureTypes.InstalledWin32Cultures))
                {
                    try
                    {
                        if (cultureInfo.IsNeutralCulture)
                            continue;

                        // Cultures whose LCID cannot produce a RegionInfo throw here and are
                        // skipped by the catch below.
                        var regionInfo = new RegionInfo(cultureInfo.LCID);

                        var country = new Country(regionInfo.EnglishName, regionInfo.ThreeLetterISORegionName,
                            regionInfo.TwoLetterISORegionName);

                        // Several cultures share one region, for example en-US and es-US, so the
                        // equality check keeps only the first.
                        if (!allCountries.Contains(country))
                            allCountries.Add(country);
                    }
                    catch
                    {
                        //Doesn't matter
                    }
                }

                return allCountries.ToArray();
            }
        }

        [CanBeNull]
        public static Country DefaultCountry
        {
            get
            {
                try
                {
                    // Any exception while reading the current culture's region yields null
                    // instead.
                    return Parse(new RegionInfo(CultureInfo.CurrentCulture.LCID).ThreeLetterISORegionName, false);
                }
                catch
                {
                    return null;
                }
            }
        }

        [CanBeNull]
        public static Country Parse([CanBeNull] string code, bool twoLetterOnly = false)
        {
            if (code == null)
                return null;

            // Matching ignores case and tries three-letter codes before two-letter ones. "deu"
            // matches in this loop, while "de" finds nothing here and matches in the fallback
            // below.
            if (!twoLetterOnly)
                foreach (Country ret in AllCountries.Where(country => country.code.ToLower() == code.ToLower()))
                {
                    return ret;
                }

            return AllCountries.FirstOrDefault(country => country.code2Letters.ToLower() == code.ToLower());
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((Country) obj);
        }

        protected bool Equals([NotNull] Country other)
        {
            return string.Equals(name, other.name) && string.Equals(code, other.code) &&
                   string.Equals(code2Letters, other.code2Letters);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = name?.GetHashCode() ?? 0;
                // unchecked lets the multiply by 397 wrap on overflow instead of throwing, and a
                // null field counts as 0.
                hashCode = (hashCode*397) ^ (code?.GetHashCode() ?? 0);
                hashCode = (hashCode*397) ^ (code2Letters?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
