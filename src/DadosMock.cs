/*
 * A news-like item with ID, title and description that also serves as an in-memory data source.
 * Each call regenerates the same 18 items numbered 0 to 17, returning all of them, a paged window
 * of them, or their count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace EFDataPager.BusinessObjects
{
    public class DadosMock
    {
        private int _id;
        private string _title;
        private string _desc;

        public int ID { get { return _id; } set { _id = value; } }

        public string Titulo { get { return _title; } set { _title = value; } }

        public string Descricao { get { return _desc; } set { _desc = value; } }

        public DadosMock()
        {
        }

        public DadosMock(int id, string title, string desc)
        {
            this.Descricao = desc;
            this.ID = id;
            this.Titulo = title;
        }

        /// <summary>
        /// The list is rebuilt on every call; nothing is cached between calls.
        /// </summary>
        public IQueryable<DadosMock> ObterDadosMock()
        {
            List<DadosMock> lsdados = new List<DadosMock>();

            for (int i = 0; i < 18; i++)
            {
                // popular lsdados
                DadosMock item = new DadosMock(i, string.Format("Titulo {0}", i), string.Format("Descricao {0}", i));
                lsdados.Add(item);
            }

            return lsdados.ToArray().AsQueryable();
        }

        public IQueryable<DadosMock> ObterDadosMock(int pageSize, int currentRow)
        {
            List<DadosMock> lsdados = new List<DadosMock>();

            for (int i = 0; i < 18; i++)
            {
                // popular lsdados
                DadosMock item = new DadosMock(i, string.Format("Titulo {0}", i), string.Format("Descricao {0}", i));
                lsdados.Add(item);
            }

            // Skips currentRow items and takes pageSize; with row 15 and size 5 only items 15 to
            // 17 come back, and a row of 18 or more yields an empty result.
            return lsdados.ToArray().Skip(currentRow).Take(pageSize).AsQueryable();
        }

        public int ObterRowCount()
        {
            // Always 18, obtained by generating the full list and counting it.
            return this.ObterDadosMock().Count();
        }
    }
}
