/*
 * String helpers: counting words split on space, period and question mark, and mapping an enum
 * name back to its integer value.
 */
using System;


namespace SolriRix
{
    public static class StringExt
    {
        public static int WordCount( this string str )
        {
            return str.Split( new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries ).Length;
        }

        public static int EnumParse<T>( this string value )
        {
            // Only values 0 to 99 are tried; -1 means no name matched in that range.
            for ( int i = 0; i < 100; i++ )
            {
                string name = Enum.GetName( typeof( T), i );

                if ( name == value )
                    return i;
            }


            return -1;
        }
    }

}
