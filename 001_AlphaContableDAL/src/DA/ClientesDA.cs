/*
 * Reads customer rows through stored procedures and maps each row to a Clientes entity. selectAll
 * and selectById get a command from the DaoBase helpers, run its reader and pass each row to the
 * static loadClientes, which copies three named columns. Both methods catch every exception, hand
 * it to setError and return null. For selectById, null means either a failure or no matching row.
 */
using System;
using System.Collections.Generic;
using Alpha.Persistence.Connection;
using System.Data.SqlClient;
using Alpha.Contable.DAL.Entities;
using Alpha.Util.Log;


namespace Alpha.Contable.DAL.DA
{
    public class ClientesDA : DaoBase
    {

        public List<Clientes> selectAll()
        {
            SqlDataReader dr = null;
            SqlCommand cmd = null;
            List<Clientes> lista = new List<Clientes>();
            try
            {
                cmd = getSqlCommandSP("sp_ClientesLoadAll");
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lista.Add(loadClientes(dr));
                }
                // The finally block still runs after this return. A procedure that yields no rows
                // gives an empty list, not null.
                return lista;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("Error:" + ex.Message);
                setError(ex, _message);
                return null;
            }
            finally
            {
                // Only the reader is closed here, whereas selectById also calls the connection,
                // command and checkOK helpers.
                if (dr != null) dr.Close();
            }
        }

        public Clientes selectById(int generadorid)
        {
            SqlDataReader dr = null;
            SqlCommand cmd = null;
            try
            {
                cmd = getSqlCommandSP("sp_ClientesLoadByPrimaryKey");
                cmd.Parameters.AddWithValue("@Generadorid", generadorid);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    return loadClientes(dr);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                setError(ex, _message);
                return null;
            }
            finally
            {
                closeConnection();
                closeCmd(cmd);
                closeDataReader(dr);
                checkOK();
            }
        }

        public static Clientes loadClientes(SqlDataReader dr)
        {
            Clientes entity = new Clientes();
                       
            // A NULL column is skipped and keeps its default: 0 for generadorid and null for the
            // two strings.
            if (!Convert.IsDBNull(dr["generadorid"])) entity.generadorid = Convert.ToInt32(dr["generadorid"]);

            if (!Convert.IsDBNull(dr["Nombre"])) entity.Nombre = dr["Nombre"].ToString();

            if (!Convert.IsDBNull(dr["Direccion"])) entity.Direccion = dr["Direccion"].ToString();

                       
            return entity;

        }

    }
}
