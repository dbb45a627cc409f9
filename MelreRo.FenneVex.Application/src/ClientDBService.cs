/*
 * Forwards table creation, column addition and table clearing for the client database straight to
 * the injected repository and passes its bool result back unchanged; the service keeps no state
 * besides that repository.
 */
using System.Collections.Generic;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model; 

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 客户端数据库数库接口实现
    /// </summary>
    public class ClientDBService:IClientDBService
    {
        /// <summary>
        /// Set once by the constructor, and every method delegates to it.
        /// </summary>
        private IClientDBRepository _clientDBRepository;
        public ClientDBService(IClientDBRepository clientDBRepository)
        {
            _clientDBRepository = clientDBRepository;
        }

        public bool CreateTableInfo(string tableName, List<ColumnItem> listItem)
        {
            return _clientDBRepository.CreateTableInfo(tableName, listItem);
        }

        public bool AddColumnInfo(string tableName, List<ColumnItem> listItem)
        {
            return _clientDBRepository.AddColumnInfo(tableName, listItem);
        }

        public bool ClearTableData(string tableName)
        {
            return _clientDBRepository.ClearTableData(tableName);
        }
    }
}
