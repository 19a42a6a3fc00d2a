/*
 * Keeps a local SQLite copy of shop trades, their item lines (TbOrder) and promotion details
 * (TbPromotion), and converts two external shapes into the shared Trade model: distribution
 * purchase orders and JD order-list JSON. SaveTrades checks which trade ids already exist, then in
 * one transaction inserts new trades with their orders and promotions, or updates existing trades
 * and their non-manual orders. GetTradeList goes the other way: it runs three queries with the
 * same WHERE fragment and attaches the orders and promotions to the trades read first. The
 * remaining methods edit single columns, remove old rows, or pack and unpack a carrier code stored
 * in service_tags. Every database method here takes SqliteHelper.locker, so calls on this class's
 * tables never overlap.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SQLite;
using Top.Api.Domain;
using Jayrock.Json;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.Dbase
{
  /// <summary>
  /// Stateless static class: it has no fields, and everything it keeps lives in the TbTrade,
  /// TbOrder, TbPromotion, TbRefund and WlbWaybillCodeV2 tables.
  /// </summary>
  public class TBTradeManager
  {
    /// <summary>
    /// Upserts a batch of trades keyed by tid. A trade not yet in TbTrade is inserted with all of
    /// its orders and promotions. An existing trade gets only its mutable columns and its orders
    /// updated; its promotions are left untouched. Everything runs on one connection and one
    /// transaction under SqliteHelper.locker, and nothing is written until the commit at the end.
    /// </summary>
    public static void SaveTrades(List<Trade> trades)
    {
      // The placeholders are positional "?" marks, bound in the order the AddWithValue calls run
      // below. The column list, the placeholder count and the sequence of parameter calls must
      // stay aligned one-for-one. If a column is added without its matching parameter at the same
      // position, every later value shifts into the wrong column.
      string tradeCmd = @"INSERT INTO TbTrade(tid,seller_nick,buyer_nick,num,num_iid,status,
type,price,seller_cod_fee,discount_fee,point_fee,
has_post_fee,total_fee,is_lgtype,is_brand_sale,is_force_wlb,
lg_aging,lg_aging_type,created,pay_time,modified,
end_time,buyer_message,alipay_id,alipay_no,seller_memo,
seller_flag,invoice_name,invoice_type,buyer_area,buyer_email,
has_yfx,yfx_fee,yfx_type,has_buyer_message,area_id,
credit_card_fee,step_trade_status,step_paid_fee,send_time,shipping_type,
buyer_cod_fee,express_agency_fee,adjust_fee,buyer_obtain_point_fee,cod_fee,
trade_from,cod_status,can_rate,commission_fee,trade_memo,
buyer_rate,trade_source,seller_can_rate,is_part_consign,is_daixiao,
real_point_fee,payment,seller_rate,post_fee,buyer_alipay_no,                
receiver_city,receiver_district,receiver_name,receiver_state,receiver_address,
receiver_zip,receiver_mobile,receiver_phone,consign_time,
received_payment,is_3D,service_tags) 
Values(?,?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,
?,?,?)";
      // Updates only the columns that can change after a trade is created. The tid in the WHERE
      // clause is bound last, so the final AddWithValue in the update branch must stay the tid.
      string tradeUpCmd = @"UPDATE TbTrade SET status=?,seller_cod_fee=?,discount_fee=?,has_post_fee=?,
total_fee=?,lg_aging=?,lg_aging_type=?,pay_time=?,modified=?,
end_time=?,alipay_id=?,alipay_no=?,seller_memo=?,seller_flag=?,buyer_message=?,
area_id=?,credit_card_fee=?,step_trade_status=?,step_paid_fee=?,express_agency_fee=?,
adjust_fee=?,buyer_obtain_point_fee=?,cod_fee=?,cod_status=?,can_rate=?,
commission_fee=?,buyer_rate=?,seller_can_rate=?,is_part_consign=?,real_point_fee=?,
payment=?,seller_rate=?,post_fee=?,buyer_alipay_no=?,receiver_city=?,
receiver_district=?,receiver_name=?,receiver_state=?,receiver_address=?,receiver_zip=?,
receiver_mobile=?,receiver_phone=?,consign_time=?,received_payment=? WHERE tid=?";
      // Has 37 columns and 37 placeholders. The last one, manual, is always bound to false for
      // downloaded lines, so they stay distinct from lines added by AddOrder.
      string orderCmd = @"INSERT INTO TbOrder(oid,tid,seller_nick,status,title,
price,num_iid,item_meal_id,sku_id,num,
outer_sku_id,total_fee,payment,discount_fee,adjust_fee,
sku_properties_name,refund_id,is_oversold,end_time,consign_time,shipping_type,
bind_oid,logistics_company,invoice_no,is_daixiao,divide_order_fee,
part_mjz_discount,store_code,item_meal_name,pic_path,refund_status,
outer_iid,buyer_rate,seller_rate,seller_type,cid,
manual) Values(?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?,?,?,?,?,
?)";
      // The "manual <> 1" guard keeps lines saved by AddOrder from being overwritten by downloaded
      // data. Because this is an UPDATE only, an order id that is not already in TbOrder matches
      // no row and is silently not added.
      string orderUpCmd = @"UPDATE TbOrder SET status=?,sku_id=?,outer_sku_id=?,total_fee=?,payment=?,
discount_fee=?,adjust_fee=?,sku_properties_name=?,refund_id=?,is_oversold=?,
end_time=?,consign_time=?,shipping_type=?,bind_oid=?,logistics_company=?,
invoice_no=?,divide_order_fee=?,part_mjz_discount=?,store_code=?,refund_status=?,
outer_iid=?,buyer_rate=?,seller_rate=? WHERE Oid=? AND manual <> 1";
      // Promotion rows carry the parent tid, which is how GetTradeList and Clear find them again.
      string promotionCmd = @"INSERT INTO TbPromotion(tid,promotion_name,discount_fee,gift_item_name,gift_item_id,gift_item_num,promotion_id) Values(?,?,?,?,?,?,?)";


      int res = 0;
      lock (SqliteHelper.locker)
      {
        using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
        {
          connection.Open();
          // Holds the tids that already exist, collected before the transaction opens. The second
          // pass then decides insert versus update without querying again. A tid that appears
          // twice in the same batch but is not yet stored is absent from this map both times.
          Dictionary<long, bool> existsdict = new Dictionary<long, bool>();
          foreach (Trade tradeItem in trades)
          {
            Trade trade = tradeItem;
            if (IsExists(connection, trade.Tid))
            {
              existsdict[trade.Tid] = true;
            }
          }
          // A single command object is reused for every statement. Each branch resets CommandText
          // and clears Parameters before binding, because leftover parameters from the previous
          // statement would misalign the positional marks.
          SQLiteCommand cmd = new SQLiteCommand();
          cmd.CommandType = CommandType.Text;
          cmd.Connection = connection;
          // The transaction covers all trades in the list. Any exception that escapes (for example
          // from the promotion insert, which has no catch) skips the Commit below, and none of the
          // batch is committed.
          cmd.Transaction = connection.BeginTransaction();
          foreach (Trade tradeItem in trades)
          {
            Trade trade = tradeItem;
            if (!existsdict.ContainsKey(trade.Tid))
            {
              cmd.CommandText = tradeCmd;
              cmd.Parameters.Clear();
              cmd.Parameters.AddWithValue(string.Empty, trade.Tid);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerNick);
              // Trades whose TradeFrom is "JD" store the buyer nick as received. All other trades
              // pass it through Utility.DESDecrypt first. The receiver name, address, mobile and
              // phone below follow the same rule.
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.BuyerNick : Utility.DESDecrypt(trade.BuyerNick));
              cmd.Parameters.AddWithValue(string.Empty, trade.Num);
              cmd.Parameters.AddWithValue(string.Empty, trade.NumIid);
              cmd.Parameters.AddWithValue(string.Empty, trade.Status);
              cmd.Parameters.AddWithValue(string.Empty, trade.Type);
              cmd.Parameters.AddWithValue(string.Empty, trade.Price);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerCodFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.DiscountFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.PointFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.HasPostFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.TotalFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.IsLgtype);
              cmd.Parameters.AddWithValue(string.Empty, trade.IsBrandSale);
              cmd.Parameters.AddWithValue(string.Empty, trade.IsForceWlb);
              cmd.Parameters.AddWithValue(string.Empty, trade.LgAging);
              cmd.Parameters.AddWithValue(string.Empty, trade.LgAgingType);
              cmd.Parameters.AddWithValue(string.Empty, trade.Created);
              // On insert, an empty or null PayTime falls back to Created, so pay_time is filled
              // whenever Created is. The update branch writes PayTime as given, with no fallback.
              cmd.Parameters.AddWithValue(string.Empty, string.IsNullOrEmpty(trade.PayTime) ? trade.Created : trade.PayTime);
              cmd.Parameters.AddWithValue(string.Empty, trade.Modified);
              cmd.Parameters.AddWithValue(string.Empty, trade.EndTime);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerMessage);
              cmd.Parameters.AddWithValue(string.Empty, trade.AlipayId);
              cmd.Parameters.AddWithValue(string.Empty, trade.AlipayNo);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerMemo);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerFlag);
              cmd.Parameters.AddWithValue(string.Empty, trade.InvoiceName);
              // The null parameters fill columns the model does not supply, so the positions stay
              // aligned with the column list. Each trailing comment names the column being
              // skipped.
              cmd.Parameters.AddWithValue(string.Empty, null);//invoice_type
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerArea);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerEmail);
              cmd.Parameters.AddWithValue(string.Empty, trade.HasYfx);
              cmd.Parameters.AddWithValue(string.Empty, null);//yfx_fee
              cmd.Parameters.AddWithValue(string.Empty, null);//yfx_type
              cmd.Parameters.AddWithValue(string.Empty, trade.HasBuyerMessage);
              cmd.Parameters.AddWithValue(string.Empty, trade.AreaId);
              cmd.Parameters.AddWithValue(string.Empty, trade.CreditCardFee);
              cmd.Parameters.AddWithValue(string.Empty, null);//step_trade_status
              cmd.Parameters.AddWithValue(string.Empty, null);//step_paid_fee
              cmd.Parameters.AddWithValue(string.Empty, null);//send_time
              cmd.Parameters.AddWithValue(string.Empty, trade.ShippingType);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerCodFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.ExpressAgencyFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.AdjustFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerObtainPointFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.CodFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.TradeFrom);
              cmd.Parameters.AddWithValue(string.Empty, trade.CodStatus);
              cmd.Parameters.AddWithValue(string.Empty, trade.CanRate);
              cmd.Parameters.AddWithValue(string.Empty, trade.CommissionFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.TradeMemo);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerRate);
              cmd.Parameters.AddWithValue(string.Empty, null);//trade_source
              cmd.Parameters.AddWithValue(string.Empty, null);//seller_can_rate
              cmd.Parameters.AddWithValue(string.Empty, null);//is_part_consign
              cmd.Parameters.AddWithValue(string.Empty, null);//is_daixiao
              cmd.Parameters.AddWithValue(string.Empty, trade.RealPointFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.Payment);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerRate);
              cmd.Parameters.AddWithValue(string.Empty, trade.PostFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerAlipayNo);
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverCity);
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverDistrict);
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverName : Utility.DESDecrypt(trade.ReceiverName));
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverState);
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverAddress : Utility.DESDecrypt(trade.ReceiverAddress));
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverZip);
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverMobile : Utility.DESDecrypt(trade.ReceiverMobile));
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverPhone : Utility.DESDecrypt(trade.ReceiverPhone));
              cmd.Parameters.AddWithValue(string.Empty, trade.ConsignTime);
              cmd.Parameters.AddWithValue(string.Empty, null);//received_payment
              cmd.Parameters.AddWithValue(string.Empty, trade.Is3D);
              // Only the single carrier code pulled out by EncodeServiceTags is stored, not the
              // whole tag list. DecodeServiceTags rebuilds a one-entry list from it on read.
              cmd.Parameters.AddWithValue(string.Empty, EncodeServiceTags(trade.ServiceTags));
              cmd.ExecuteNonQuery();

              //订单(子订单)
              if (trade.Orders != null)
                foreach (Order order in trade.Orders)
                {
                  cmd.CommandText = orderCmd;
                  cmd.Parameters.Clear();
                  cmd.Parameters.AddWithValue(string.Empty, order.Oid);
                  cmd.Parameters.AddWithValue(string.Empty, trade.Tid);
                  cmd.Parameters.AddWithValue(string.Empty, trade.SellerNick);
                  cmd.Parameters.AddWithValue(string.Empty, order.Status);
                  cmd.Parameters.AddWithValue(string.Empty, order.Title);
                  cmd.Parameters.AddWithValue(string.Empty, order.Price);
                  cmd.Parameters.AddWithValue(string.Empty, order.NumIid);
                  // The item_meal_id column receives ItemMealName here, and item_meal_name
                  // receives the same value further down. On read, PopOrderFromReader assigns from
                  // item_meal_id first and then from item_meal_name, so the latter is what ends up
                  // on the Order.
                  cmd.Parameters.AddWithValue(string.Empty, order.ItemMealName);//item_meal_name
                  cmd.Parameters.AddWithValue(string.Empty, order.SkuId);
                  cmd.Parameters.AddWithValue(string.Empty, order.Num);
                  cmd.Parameters.AddWithValue(string.Empty, order.OuterSkuId);
                  cmd.Parameters.AddWithValue(string.Empty, order.TotalFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.Payment);
                  cmd.Parameters.AddWithValue(string.Empty, order.DiscountFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.AdjustFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.SkuPropertiesName);
                  cmd.Parameters.AddWithValue(string.Empty, order.RefundId);
                  cmd.Parameters.AddWithValue(string.Empty, order.IsOversold);
                  cmd.Parameters.AddWithValue(string.Empty, order.EndTime);
                  cmd.Parameters.AddWithValue(string.Empty, null);//consign_time
                  cmd.Parameters.AddWithValue(string.Empty, null);//shipping_type
                  cmd.Parameters.AddWithValue(string.Empty, null);//bind_oid
                  cmd.Parameters.AddWithValue(string.Empty, order.LogisticsCompany);
                  cmd.Parameters.AddWithValue(string.Empty, order.InvoiceNo);
                  cmd.Parameters.AddWithValue(string.Empty, order.IsDaixiao);
                  cmd.Parameters.AddWithValue(string.Empty, order.DivideOrderFee);
                  cmd.Parameters.AddWithValue(string.Empty, null);//part_mjz_discount
                  cmd.Parameters.AddWithValue(string.Empty, null);//store_code
                  cmd.Parameters.AddWithValue(string.Empty, order.ItemMealName);//item_meal_name
                  cmd.Parameters.AddWithValue(string.Empty, order.PicPath);
                  cmd.Parameters.AddWithValue(string.Empty, order.RefundStatus);
                  cmd.Parameters.AddWithValue(string.Empty, order.OuterIid);
                  cmd.Parameters.AddWithValue(string.Empty, order.BuyerRate);
                  cmd.Parameters.AddWithValue(string.Empty, order.SellerRate);
                  cmd.Parameters.AddWithValue(string.Empty, order.SellerType);
                  cmd.Parameters.AddWithValue(string.Empty, order.Cid);
                  // Downloaded lines are saved with manual = false. That makes them eligible for
                  // the "manual <> 1" update on later syncs.
                  cmd.Parameters.AddWithValue(string.Empty, false);

                  // A SQLiteException on one order line, such as a constraint failure on its oid,
                  // is swallowed. The loop continues, and the trade row and the other lines stay
                  // in the transaction.
                  try
                  {
                    cmd.ExecuteNonQuery();
                  }
                  catch (SQLiteException)
                  {
                  }
                }
              //优惠详情
              if (trade.PromotionDetails != null)
                foreach (PromotionDetail prom in trade.PromotionDetails)
                {
                  cmd.CommandText = promotionCmd;
                  cmd.Parameters.Clear();
                  cmd.Parameters.AddWithValue(string.Empty, trade.Tid);
                  cmd.Parameters.AddWithValue(string.Empty, prom.PromotionName);
                  cmd.Parameters.AddWithValue(string.Empty, prom.DiscountFee);
                  cmd.Parameters.AddWithValue(string.Empty, prom.GiftItemName);
                  cmd.Parameters.AddWithValue(string.Empty, prom.GiftItemId);
                  cmd.Parameters.AddWithValue(string.Empty, prom.GiftItemNum);
                  cmd.Parameters.AddWithValue(string.Empty, prom.PromotionId);
                  // Unlike the order insert, this call is not guarded. An exception here leaves
                  // the method, and the batch is never committed.
                  cmd.ExecuteNonQuery();
                }
            }// end if 插入
            else
            {
              //修改
              cmd.CommandText = tradeUpCmd;
              cmd.Parameters.Clear();
              cmd.Parameters.AddWithValue(string.Empty, trade.Status);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerCodFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.DiscountFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.HasPostFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.TotalFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.LgAging);
              cmd.Parameters.AddWithValue(string.Empty, trade.LgAgingType);
              // PayTime is written raw here. A trade that arrives with no pay time overwrites a
              // stored pay_time with null or empty.
              cmd.Parameters.AddWithValue(string.Empty, trade.PayTime);
              cmd.Parameters.AddWithValue(string.Empty, trade.Modified);
              cmd.Parameters.AddWithValue(string.Empty, trade.EndTime);
              cmd.Parameters.AddWithValue(string.Empty, trade.AlipayId);
              cmd.Parameters.AddWithValue(string.Empty, trade.AlipayNo);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerMemo);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerFlag);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerMessage);
              cmd.Parameters.AddWithValue(string.Empty, trade.AreaId);
              cmd.Parameters.AddWithValue(string.Empty, trade.CreditCardFee);
              cmd.Parameters.AddWithValue(string.Empty, null);//step_trade_status
              cmd.Parameters.AddWithValue(string.Empty, null);//step_paid_fee
              cmd.Parameters.AddWithValue(string.Empty, trade.ExpressAgencyFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.AdjustFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerObtainPointFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.CodFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.CodStatus);
              cmd.Parameters.AddWithValue(string.Empty, trade.CanRate);
              cmd.Parameters.AddWithValue(string.Empty, trade.CommissionFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerRate);
              cmd.Parameters.AddWithValue(string.Empty, null);//seller_can_rate
              cmd.Parameters.AddWithValue(string.Empty, null);//is_part_consign
              cmd.Parameters.AddWithValue(string.Empty, trade.RealPointFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.Payment);
              cmd.Parameters.AddWithValue(string.Empty, trade.SellerRate);
              cmd.Parameters.AddWithValue(string.Empty, trade.PostFee);
              cmd.Parameters.AddWithValue(string.Empty, trade.BuyerAlipayNo);
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverCity);
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverDistrict);
              // Receiver fields are decrypted on update exactly as on insert, so a trade keeps one
              // stored form across repeated syncs.
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverName : Utility.DESDecrypt(trade.ReceiverName));
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverState);
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverAddress : Utility.DESDecrypt(trade.ReceiverAddress));
              cmd.Parameters.AddWithValue(string.Empty, trade.ReceiverZip);
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverMobile : Utility.DESDecrypt(trade.ReceiverMobile));
              cmd.Parameters.AddWithValue(string.Empty, "JD".Equals(trade.TradeFrom) ? trade.ReceiverPhone : Utility.DESDecrypt(trade.ReceiverPhone));
              cmd.Parameters.AddWithValue(string.Empty, trade.ConsignTime);
              cmd.Parameters.AddWithValue(string.Empty, null);//received_payment
              // The tid goes last to match "WHERE tid=?" at the end of tradeUpCmd.
              cmd.Parameters.AddWithValue(string.Empty, trade.Tid);
              cmd.ExecuteNonQuery();
              //订单(子订单)
              if (trade.Orders != null)
                foreach (Order order in trade.Orders)
                {
                  // Parameters follow orderUpCmd's SET list, with the oid last for "WHERE Oid=?".
                  // Lines flagged manual are matched by oid but excluded by the manual condition.
                  cmd.CommandText = orderUpCmd;
                  cmd.Parameters.Clear();
                  cmd.Parameters.AddWithValue(string.Empty, order.Status);
                  cmd.Parameters.AddWithValue(string.Empty, order.SkuId);
                  cmd.Parameters.AddWithValue(string.Empty, order.OuterSkuId);
                  cmd.Parameters.AddWithValue(string.Empty, order.TotalFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.Payment);
                  cmd.Parameters.AddWithValue(string.Empty, order.DiscountFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.AdjustFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.SkuPropertiesName);
                  cmd.Parameters.AddWithValue(string.Empty, order.RefundId);
                  cmd.Parameters.AddWithValue(string.Empty, order.IsOversold);
                  cmd.Parameters.AddWithValue(string.Empty, order.EndTime);
                  cmd.Parameters.AddWithValue(string.Empty, null);//consign_time
                  cmd.Parameters.AddWithValue(string.Empty, null);//shipping_type
                  cmd.Parameters.AddWithValue(string.Empty, null);//bind_oid
                  cmd.Parameters.AddWithValue(string.Empty, order.LogisticsCompany);
                  cmd.Parameters.AddWithValue(string.Empty, order.InvoiceNo);
                  cmd.Parameters.AddWithValue(string.Empty, order.DivideOrderFee);
                  cmd.Parameters.AddWithValue(string.Empty, order.PartMjzDiscount);
                  cmd.Parameters.AddWithValue(string.Empty, null);//store_code
                  cmd.Parameters.AddWithValue(string.Empty, order.RefundStatus);
                  cmd.Parameters.AddWithValue(string.Empty, order.OuterIid);
                  cmd.Parameters.AddWithValue(string.Empty, order.BuyerRate);
                  cmd.Parameters.AddWithValue(string.Empty, order.SellerRate);
                  cmd.Parameters.AddWithValue(string.Empty, order.Oid);
                  cmd.ExecuteNonQuery();
                }
            }

          }
          // Commits every insert and update in the batch at once. Closing the connection
          // afterwards happens inside the using block, which disposes it again anyway.
          cmd.Transaction.Commit();
          connection.Close();
        }
      }
    }

    /// <summary>
    /// 判断交易是否已存在
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="tid"></param>
    /// <returns></returns>
    private static bool IsExists(SQLiteConnection connection, long tid)
    {
      // Runs on the caller's already-open connection. Any non-null scalar counts as "exists"; when
      // no row matches, the scalar is null.
      SQLiteCommand cmd = new SQLiteCommand();
      SqliteHelper.PrepareCommand(cmd, connection, "SELECT tid FROM TbTrade WHERE tid=?", tid);
      object val = cmd.ExecuteScalar();
      return (val != null);
    }

    /// <summary>
    /// Returns the newest stored modified value for the seller as text, or null when no row
    /// matches. isFenxiao chooses rows whose type is exactly 'fenxiao' or all other types. Ordering
    /// by the modified text matches time order only while every value uses the same zero-padded
    /// "yyyy-MM-dd HH:mm:ss" layout, which GetTradeList rewrites short values into.
    /// </summary>
    public static string GetLastModified(string nick, bool isFenxiao)
    {
      string strSQL = "SELECT modified FROM TBTrade WHERE seller_nick=? and type" + (isFenxiao ? "=" : " <>") + "'fenxiao' Order by modified desc limit 1";
      object val = SqliteHelper.ExecuteScalar(strSQL, nick);
      if (val == null)
        return null;
      else
        return val.ToString();
    }
    /// <summary>
    /// Same lookup as GetLastModified, restricted to non-fenxiao rows. The flag splits them into
    /// trades with status WAIT_SELLER_SEND_GOODS and trades with any other status, so each group
    /// gets its own latest modified time.
    /// </summary>
    public static string GetJDLastModified(string nick, bool onlyWAIT_SELLER_SEND_GOODS)
    {
      string strSQL = "SELECT modified FROM TBTrade WHERE seller_nick=? and type<>'fenxiao' and " + (onlyWAIT_SELLER_SEND_GOODS ? "status='WAIT_SELLER_SEND_GOODS'" : "status<>'WAIT_SELLER_SEND_GOODS'") + " Order by modified desc limit 1";
      object val = SqliteHelper.ExecuteScalar(strSQL, nick);
      if (val == null)
        return null;
      else
        return val.ToString();
    }

    /// <summary>
    /// Builds one WHERE fragment (a time window, seller filter and optional status) and reuses it
    /// for three queries: trades, order lines joined to trades, and promotions joined to trades.
    /// The lines and promotions are then attached to the matching Trade objects in the returned
    /// list. usePaytime chooses pay_time or created both for the window and for the descending
    /// sort. The bounds are compared as text, inclusive at both ends.
    /// </summary>
    public static List<Trade> GetTradeList(string sellerNick, string startTime, string endTime, bool usePaytime, string status)
    {
      StringBuilder sb = new StringBuilder();
      string order = null;
      if (usePaytime)
      {
        // Values are spliced into the SQL text rather than bound, so every literal goes through
        // EscapeSql. For example, a bound of O'X becomes 'O''X'.
        sb.AppendFormat(" t.pay_time>='{0}' and t.pay_time<='{1}'", EscapeSql(startTime), EscapeSql(endTime));
        order = " order by t.pay_time desc";
      }
      else
      {
        sb.AppendFormat(" t.created>='{0}' and t.created<='{1}'", EscapeSql(startTime), EscapeSql(endTime));
        order = " order by t.created desc";
      }
      // A nick starting with "(" is treated as a list such as ('a','b'). BuildNickList re-extracts
      // and re-escapes each quoted name, so the result is an IN list.
      if (sellerNick.StartsWith("("))
      {
        sb.AppendFormat(" and t.seller_nick in {0}", BuildNickList(sellerNick));
      }
      else
      {
        sb.AppendFormat(" and t.seller_nick='{0}'", EscapeSql(sellerNick));
      }
      if (!string.IsNullOrEmpty(status))
      {
        sb.AppendFormat(" and t.status='{0}'", EscapeSql(status));
      }
      lock (SqliteHelper.locker)
      {
        using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
        {
          SQLiteCommand cmd = new SQLiteCommand();
          SqliteHelper.PrepareCommand(cmd, connection, "SELECT * FROM TbTrade t WHERE " + sb.ToString() + order, null);
          SQLiteDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
          List<Trade> res = new List<Trade>();
          while (dr.Read())
          {
            Trade tradeTemp = PopTradeFromReader(dr);
            res.Add(tradeTemp);
            //修正
            if (DateTime.Now <= DateTime.Parse("2015-05-02") && tradeTemp.Modified.Length < 19)
            {
              SQLiteCommand fixcmd = new SQLiteCommand();
              SqliteHelper.PrepareCommand(fixcmd, connection, @"Update TbTrade Set modified=? WHERE tid=?", DateTime.Parse(tradeTemp.Modified).ToString("yyyy-MM-dd HH:mm:ss"), tradeTemp.Tid);
              fixcmd.ExecuteNonQuery();
            }
          }
          dr.Close();

          //订单(子订单)
          SqliteHelper.PrepareCommand(cmd, connection, "SELECT * FROM TbOrder o,TbTrade t WHERE o.tid=t.tid and " + sb.ToString() + " order by o.tid", null);
          dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
          List<Order> orders = new List<Order>();
          while (dr.Read())
          {
            orders.Add(PopOrderFromReader(dr));
          }
          dr.Close();

          //交易中放入子订单
          Trade trade = new Trade();
          trade.Orders = new List<Order>();
          foreach (Order order1 in orders)
          {
            if (order1.Tid > 0)
            {
              if (order1.Tid != trade.Tid)
              {
                // If the tid is not in res, the lines are collected on a throw-away Trade that is
                // never returned. This can happen when the join and the trade query disagree.
                trade = FindTrade(res, order1.Tid);
                if (trade == null)
                {
                  trade = new Trade();
                  trade.Tid = order1.Tid;
                }
                // Any Orders list already on a found trade is replaced, so each trade ends up
                // holding exactly the lines of its one contiguous run.
                trade.Orders = new List<Order>();
              }
              if ("fenxiao".Equals(trade.Type))
              {
                // Fenxiao lines are converted on every read as well as on parse. This is harmless
                // because the conversion leaves already-converted text unchanged.
                order1.SkuPropertiesName = ParseFenxiaoSkuName(order1.SkuPropertiesName);
              }
              trade.Orders.Add(order1);

            }
          }

          //优惠详情
          SqliteHelper.PrepareCommand(cmd, connection, "SELECT * FROM TbPromotion p,TbTrade t WHERE p.tid=t.tid and " + sb.ToString() + " order by p.tid", null);
          dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
          List<PromotionDetail> promotions = new List<PromotionDetail>();
          while (dr.Read())
          {
            promotions.Add(PopPromotionFromReader(dr));
          }
          dr.Close();

          //交易中放入优惠详情
          trade = new Trade();
          foreach (PromotionDetail prom in promotions)
          {
            if (prom.Tid > 0)
            {
              if (prom.Tid != trade.Tid)
              {
                trade = FindTrade(res, prom.Tid);
                if (trade == null)
                {
                  trade = new Trade();
                  trade.Tid = prom.Tid;
                }
                trade.PromotionDetails = new List<PromotionDetail>();
              }
              trade.PromotionDetails.Add(prom);
            }
          }

          connection.Close();
          return res;
        }
      }
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a '...' SQL literal. For example, it's
    /// becomes it''s. Null passes through as null, which AppendFormat renders as an empty string.
    /// </summary>
    private static string EscapeSql(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Takes every single-quoted run from the input, treating '' as an escaped quote inside it.
    /// Each run is unescaped and then re-escaped, and the parts are joined into a parenthesised
    /// list. For example, ('s1','o''k') yields the runs s1 and o''k, then o'k after unescaping, and
    /// rebuilds as ('s1','o''k'). Text outside quotes is dropped.
    /// </summary>
    private static string BuildNickList(string sellerNicks)
    {
      List<string> nicks = new List<string>();
      foreach (Match m in Regex.Matches(sellerNicks, @"'((?:[^']|'')*)'"))
      {
        nicks.Add("'" + EscapeSql(m.Groups[1].Value.Replace("''", "'")) + "'");
      }
      return "(" + string.Join(",", nicks) + ")";
    }

    /// <summary>
    /// Linear search returning the first trade with this tid, or null when none matches.
    /// </summary>
    private static Trade FindTrade(List<Trade> trades, long tid)
    {
      foreach (Trade trade in trades)
      {
        if (trade.Tid == tid)
        {
          return trade;
        }
      }
      return null;
    }

    /// <summary>
    /// Deletes the seller's items, promotions, trades and refunds created more than dayago days
    /// before AppCache.SystemTime, plus waybill rows for the same period. Everything runs in one
    /// transaction.
    /// </summary>
    /// <summary>
    /// Deletes all of the seller's cached rows created up to now.
    /// </summary>
    public static void Clear(string sellerNick)
    {
      // A dayago of 0 makes the cutoff AppCache.SystemTime itself, so every row created before
      // that moment is removed.
      Clear(sellerNick, 0);
    }

    /// <summary>
    /// Deletes the seller's rows created strictly before AppCache.SystemTime minus dayago days. For
    /// example, dayago 7 keeps only the last seven days. The comparison is on the "yyyy-MM-dd
    /// HH:mm:ss" text for the trade tables and on a numeric timestamp from
    /// SqliteHelper.ParseTimeStamp for waybills. Any failure is logged through Utility.WriteLine
    /// and not rethrown.
    /// </summary>
    public static void Clear(string sellerNick, int dayago)
    {
      try
      {
        DateTime before = AppCache.SystemTime;
        before = before.AddDays(-dayago);
        string strBefore = before.ToString("yyyy-MM-dd HH:mm:ss");

        lock (SqliteHelper.locker)
        {
          using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
          {
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Connection = connection;
            cmd.Transaction = connection.BeginTransaction();
            // Order lines and promotions are deleted before the trades. Their subqueries look up
            // tids in TbTrade, and deleting TbTrade first would leave these subqueries matching
            // nothing.
            cmd.CommandText = "DELETE FROM TbOrder WHERE tid in (SELECT tid FROM TbTrade WHERE seller_nick=? AND created<?)";
            cmd.Parameters.AddWithValue(string.Empty, sellerNick);
            cmd.Parameters.AddWithValue(string.Empty, strBefore);
            cmd.ExecuteNonQuery();

            // No parameters are re-added. The seller nick and cutoff bound above stay on the
            // command and serve each of the next statements, which all use the same two
            // placeholders in the same order.
            cmd.CommandText = "DELETE FROM TbPromotion WHERE tid in (SELECT tid FROM TbTrade WHERE seller_nick=? AND created<?)";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "DELETE FROM TbTrade WHERE seller_nick=? AND created<?";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "DELETE FROM TbRefund WHERE seller_nick=? AND created<?";
            cmd.ExecuteNonQuery();

            // The waybill cutoff is spliced in as a number, so this statement binds only the
            // seller nick from the two parameters still on the command.
            cmd.CommandText = "DELETE FROM WlbWaybillCodeV2 WHERE SellerNick=? AND Created<" + SqliteHelper.ParseTimeStamp(DateTime.Parse(strBefore));
            cmd.ExecuteNonQuery();

            // All five deletes commit together. An exception before this point skips the commit,
            // so none of them is committed.
            cmd.Transaction.Commit();
            connection.Close();
            Utility.WriteLine("TBTradeManager.Clear before " + strBefore);
          }
        }
      }
      catch (Exception ex)
      {
        Utility.WriteLine(ex);
      }
    }

    /// <summary>
    /// Maps one TbTrade row back to a Trade. Money columns go through Utility.FormatMoney, and
    /// ServiceTags is rebuilt from the stored carrier code. Columns that SaveTrades fills with null
    /// come back as the Get*Value defaults: 0, false or null.
    /// </summary>
    private static Trade PopTradeFromReader(SQLiteDataReader dr)
    {
      Trade trade = new Trade();
      trade.Tid = GetLongValue(dr["tid"]);
      trade.SellerNick = GetStringValue(dr["seller_nick"]);
      trade.BuyerNick = GetStringValue(dr["buyer_nick"]);
      trade.Num = GetLongValue(dr["num"]);
      trade.NumIid = GetLongValue(dr["num_iid"]);
      trade.Status = GetStringValue(dr["status"]);
      trade.Type = GetStringValue(dr["type"]);
      trade.Price = Utility.FormatMoney(GetStringValue(dr["price"]));
      trade.SellerCodFee = Utility.FormatMoney(GetStringValue(dr["seller_cod_fee"]));
      trade.DiscountFee = Utility.FormatMoney(GetStringValue(dr["discount_fee"]));
      trade.PointFee = GetLongValue(dr["point_fee"]);
      trade.HasPostFee = GetBooleanValue(dr["has_post_fee"]);
      trade.TotalFee = Utility.FormatMoney(GetStringValue(dr["total_fee"]));
      trade.IsLgtype = GetBooleanValue(dr["is_lgtype"]);
      trade.IsBrandSale = GetBooleanValue(dr["is_brand_sale"]);
      trade.IsForceWlb = GetBooleanValue(dr["is_force_wlb"]);
      trade.LgAging = GetStringValue(dr["lg_aging"]);
      trade.LgAgingType = GetStringValue(dr["lg_aging_type"]);
      trade.Created = GetStringValue(dr["created"]);
      trade.PayTime = GetStringValue(dr["pay_time"]);
      trade.Modified = GetStringValue(dr["modified"]);
      trade.EndTime = GetStringValue(dr["end_time"]);
      trade.BuyerMessage = GetStringValue(dr["buyer_message"]);
      trade.AlipayId = GetLongValue(dr["alipay_id"]);
      trade.AlipayNo = GetStringValue(dr["alipay_no"]);
      trade.SellerMemo = GetStringValue(dr["seller_memo"]);
      trade.SellerFlag = GetLongValue(dr["seller_flag"]);
      trade.InvoiceName = GetStringValue(dr["invoice_name"]);
      trade.BuyerArea = GetStringValue(dr["buyer_area"]);
      trade.BuyerEmail = GetStringValue(dr["buyer_email"]);
      trade.HasYfx = GetBooleanValue(dr["has_yfx"]);
      trade.HasBuyerMessage = GetBooleanValue(dr["has_buyer_message"]);
      trade.AreaId = GetStringValue(dr["area_id"]);
      trade.CreditCardFee = Utility.FormatMoney(GetStringValue(dr["credit_card_fee"]));
      trade.ShippingType = GetStringValue(dr["shipping_type"]);
      trade.BuyerCodFee = Utility.FormatMoney(GetStringValue(dr["buyer_cod_fee"]));
      trade.ExpressAgencyFee = Utility.FormatMoney(GetStringValue(dr["express_agency_fee"]));
      trade.AdjustFee = Utility.FormatMoney(GetStringValue(dr["adjust_fee"]));
      trade.BuyerObtainPointFee = GetLongValue(dr["buyer_obtain_point_fee"]);
      trade.CodFee = Utility.FormatMoney(GetStringValue(dr["cod_fee"]));
      trade.TradeFrom = GetStringValue(dr["trade_from"]);
      trade.CodStatus = GetStringValue(dr["cod_status"]);
      trade.CanRate = GetBooleanValue(dr["can_rate"]);
      trade.CommissionFee = Utility.FormatMoney(GetStringValue(dr["commission_fee"]));
      trade.TradeMemo = GetStringValue(dr["trade_memo"]);
      trade.BuyerRate = GetBooleanValue(dr["buyer_rate"]);
      trade.RealPointFee = GetLongValue(dr["real_point_fee"]);
      trade.Payment = Utility.FormatMoney(GetStringValue(dr["payment"]));
      trade.SellerRate = GetBooleanValue(dr["seller_rate"]);
      trade.PostFee = Utility.FormatMoney(GetStringValue(dr["post_fee"]));
      trade.BuyerAlipayNo = GetStringValue(dr["buyer_alipay_no"]);
      trade.ReceiverCity = GetStringValue(dr["receiver_city"]);
      trade.ReceiverDistrict = GetStringValue(dr["receiver_district"]);
      trade.ReceiverName = GetStringValue(dr["receiver_name"]);
      trade.ReceiverState = GetStringValue(dr["receiver_state"]);
      trade.ReceiverAddress = GetStringValue(dr["receiver_address"]);
      trade.ReceiverZip = GetStringValue(dr["receiver_zip"]);
      trade.ReceiverMobile = GetStringValue(dr["receiver_mobile"]);
      trade.ReceiverPhone = GetStringValue(dr["receiver_phone"]);
      trade.ConsignTime = GetStringValue(dr["consign_time"]);
      // This column holds the weights written by SaveTradeWeight.
      trade.AvailableConfirmFee = GetStringValue(dr["available_confirm_fee"]);//包裹重量
      trade.Is3D = GetBooleanValue(dr["is_3D"]);
      trade.ServiceTags = DecodeServiceTags(GetStringValue(dr["service_tags"]));
      return trade;
    }

    /// <summary>
    /// Maps one TbOrder row. Because the reader comes from a join with TbTrade, a column name
    /// present in both tables resolves to whichever one the reader finds first.
    /// </summary>
    private static Order PopOrderFromReader(SQLiteDataReader dr)
    {
      Order order = new Order();
      order.Oid = GetLongValue(dr["oid"]);
      order.Tid = GetLongValue(dr["tid"]);
      order.SellerNick = GetStringValue(dr["seller_nick"]);
      order.Status = GetStringValue(dr["status"]);
      order.Title = GetStringValue(dr["title"]);
      order.Price = Utility.FormatMoney(GetStringValue(dr["price"]));
      order.NumIid = GetLongValue(dr["num_iid"]);
      // ItemMealName is assigned again from item_meal_name a few lines down, and that later value
      // is the one that stays.
      order.ItemMealName = GetStringValue(dr["item_meal_id"]);
      order.SkuId = GetStringValue(dr["sku_id"]);
      order.Num = GetLongValue(dr["num"]);
      order.OuterSkuId = GetStringValue(dr["outer_sku_id"]);
      order.TotalFee = Utility.FormatMoney(GetStringValue(dr["total_fee"]));
      order.Payment = Utility.FormatMoney(GetStringValue(dr["payment"]));
      order.DiscountFee = Utility.FormatMoney(GetStringValue(dr["discount_fee"]));
      order.AdjustFee = Utility.FormatMoney(GetStringValue(dr["adjust_fee"]));
      order.PartMjzDiscount = Utility.FormatMoney(GetStringValue(dr["part_mjz_discount"]));
      order.SkuPropertiesName = GetStringValue(dr["sku_properties_name"]);
      order.RefundId = GetLongValue(dr["refund_id"]);
      order.IsOversold = GetBooleanValue(dr["is_oversold"]);
      order.EndTime = GetStringValue(dr["end_time"]);
      order.LogisticsCompany = GetStringValue(dr["logistics_company"]);
      order.InvoiceNo = GetStringValue(dr["invoice_no"]);
      order.IsDaixiao = GetBooleanValue(dr["is_daixiao"]);
      order.DivideOrderFee = Utility.FormatMoney(GetStringValue(dr["divide_order_fee"]));
      order.ItemMealName = GetStringValue(dr["item_meal_name"]);
      order.PicPath = GetStringValue(dr["pic_path"]);
      order.RefundStatus = GetStringValue(dr["refund_status"]);
      order.OuterIid = GetStringValue(dr["outer_iid"]);
      order.BuyerRate = GetBooleanValue(dr["buyer_rate"]);
      order.SellerRate = GetBooleanValue(dr["seller_rate"]);
      order.SellerType = GetStringValue(dr["seller_type"]);
      order.Cid = GetLongValue(dr["cid"]);
      // Manual is read so callers can tell rows added through AddOrder from downloaded ones.
      order.Manual = GetBooleanValue(dr["manual"]);
      return order;
    }

    /// <summary>
    /// Maps one TbPromotion row. Id is not read, so it stays at the PromotionDetail default.
    /// </summary>
    private static PromotionDetail PopPromotionFromReader(SQLiteDataReader dr)
    {
      PromotionDetail prom = new PromotionDetail();
      prom.Tid = GetLongValue(dr["tid"]);
      prom.PromotionName = GetStringValue(dr["promotion_name"]);
      prom.DiscountFee = Utility.FormatMoney(GetStringValue(dr["discount_fee"]));
      prom.GiftItemName = GetStringValue(dr["gift_item_name"]);
      prom.GiftItemId = GetStringValue(dr["gift_item_id"]);
      prom.GiftItemNum = GetStringValue(dr["gift_item_num"]);
      prom.PromotionId = GetStringValue(dr["promotion_id"]);
      return prom;
    }

    /// <summary>
    /// Converts distribution purchase orders into trades of type "fenxiao" for the given seller
    /// nick. A null input gives null and an empty list gives an empty list. These trades carry no
    /// TradeFrom, so SaveTrades passes their buyer and receiver fields through Utility.DESDecrypt.
    /// </summary>
    public static List<Trade> ParseTrades(string nick, List<PurchaseOrder> purchaseOrders)
    {
      if (purchaseOrders == null)
        return null;

      // Matches a bracketed "yyyy-MM-dd HH:mm:ss" stamp followed by a second bracketed group.
      // Every such pair is cut from the memo.
      Regex regex = new Regex(@"\([0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}\)\(.*?\)");
      List<Trade> trades = new List<Trade>();
      foreach (PurchaseOrder p in purchaseOrders)
      {
        Trade t = new Trade();
        t.Type = "fenxiao";
        t.Tid = p.Id;
        t.Status = p.Status;
        t.SellerNick = nick;
        t.BuyerNick = p.DistributorUsername;
        t.Created = p.Created;
        t.Modified = p.Modified;
        t.PayTime = p.PayTime;
        t.PostFee = p.PostFee;
        t.TotalFee = p.TotalFee;
        t.Payment = p.DistributorPayment;
        // Four shipping codes map onto the trade's shipping types. Any other code leaves
        // ShippingType null.
        if (p.Shipping != null)
          switch (p.Shipping)
          {
            case "FAST":
              t.ShippingType = "express";
              break;
            case "EMS":
              t.ShippingType = "ems";
              break;
            case "ORDINARY":
              t.ShippingType = "post";
              break;
            case "SELLER":
              t.ShippingType = "free";
              break;
          }

        if (p.Receiver != null)
        {
          t.ReceiverName = p.Receiver.Name;
          t.ReceiverState = p.Receiver.State;
          t.ReceiverCity = p.Receiver.City;
          t.ReceiverDistrict = p.Receiver.District;
          t.ReceiverAddress = p.Receiver.Address;
          t.ReceiverZip = p.Receiver.Zip;
          t.ReceiverMobile = p.Receiver.MobilePhone;
          t.ReceiverPhone = p.Receiver.Phone;
        }

        // The stamps are removed first, then a "分销商<buyer nick>:" label in both its spaced and
        // unspaced forms. For example, a memo of "(stamp)(x)分销商abc:hurry" becomes "hurry". An
        // empty or null memo leaves BuyerMessage null.
        if (!string.IsNullOrEmpty(p.Memo))
        {
          t.BuyerMessage = regex.Replace(p.Memo, string.Empty);
          t.BuyerMessage = t.BuyerMessage.Replace("分销商" + t.BuyerNick + " :", string.Empty);
          t.BuyerMessage = t.BuyerMessage.Replace("分销商" + t.BuyerNick + ":", string.Empty);
        }
        t.SellerFlag = p.SupplierFlag;
        t.SellerMemo = p.SupplierMemo;
        if (p.AlipayNo != null)
        {
          t.AlipayNo = p.AlipayNo;
        }
        else
        {
          // A missing Alipay number is replaced with a fixed label, so the column is never null
          // for these trades.
          t.AlipayNo = "非支付宝付款";
        }
        // These trades carry no discount of their own. Price differences appear per line as
        // AdjustFee instead.
        t.DiscountFee = "0";
        if (p.SubPurchaseOrders != null)
        {
          t.Orders = new List<Order>();
          long num = 0;
          foreach (SubPurchaseOrder sub in p.SubPurchaseOrders)
          {
            Order o = new Order();
            o.SellerType = "fenxiao";
            o.Oid = sub.FenxiaoId;
            o.Title = sub.Title;
            o.Price = sub.Price;
            o.Num = sub.Num;
            // The trade's Num is the total quantity across lines. For example, lines of 2 and 3
            // give 5. When SubPurchaseOrders is null, Orders stays null and Num keeps its default.
            num += o.Num;
            o.TotalFee = sub.DistributorPayment;
            // AdjustFee is the line's total minus what the distributor pays. For example, a total
            // of 100 and a payment of 90 give "10".
            o.AdjustFee = (Utility.ParseDouble(sub.TotalFee) - Utility.ParseDouble(sub.DistributorPayment)).ToString();
            o.NumIid = sub.ItemId;
            // A SkuId of 0 or less means no SKU, and SkuId is then left null rather than "0".
            if (sub.SkuId > 0)
            {
              o.SkuId = sub.SkuId.ToString();
            }
            o.OuterIid = sub.ItemOuterId;
            o.OuterSkuId = sub.SkuOuterId;
            o.SkuPropertiesName = ParseFenxiaoSkuName(sub.SkuProperties);
            o.Status = sub.Status;
            // Refund state is derived from the line status. Refunding maps to WAIT_SELLER_AGREE,
            // refunded maps to SUCCESS, and every other status maps to NO_REFUND.
            o.RefundStatus = "NO_REFUND";
            if ("TRADE_REFUNDING".Equals(sub.Status))
            {
              o.RefundStatus = "WAIT_SELLER_AGREE";
            }
            else if ("TRADE_REFUNDED".Equals(sub.Status))
            {
              o.RefundStatus = "SUCCESS";
            }
            // Each line copies the shipment number and carrier name from the parent purchase
            // order.
            o.InvoiceNo = p.LogisticsId;
            o.LogisticsCompany = p.LogisticsCompanyName;
            t.Orders.Add(o);
          }
          t.Num = num;
        }

        trades.Add(t);
      }
      return trades;
    }

    /// <summary>
    /// Rewrites full-width separators into the ASCII form: full-width commas become ";" and
    /// full-width colons become ":". For example, "颜色：红，尺码：L" becomes "颜色:红;尺码:L". Null, empty,
    /// colon-free text and text starting with the colon come back unchanged, so running it again on
    /// converted text does nothing.
    /// </summary>
    public static string ParseFenxiaoSkuName(string skuProperties)
    {
      if (string.IsNullOrEmpty(skuProperties) || skuProperties.IndexOf("：") <= 0)
      {
        return skuProperties;
      }
      else
      {
        return skuProperties.Replace("，", ";").Replace("：", ":");
      }
    }

    /// <summary>
    /// Parses a JD order-list response. totalCount takes order_total when present and otherwise
    /// stays 0. Each entry in order_info_list goes through ParseTradeFromJd, and entries that fail
    /// come back null and are skipped. The method returns null for an empty response or a missing
    /// list. On a parse exception it logs and returns whatever had been collected so far.
    /// </summary>
    public static List<Trade> ParseTrades(string nick, string response, out int totalCount)
    {
      totalCount = 0;
      if (response == null || response.Length <= 0)
      {
        return null;
      }
      List<Trade> trades = null;
      JsonObject obj = new JsonObject();
      try
      {
        obj.Import(new JsonTextReader(new StringReader(response)));
        if (obj.Contains("order_total"))
        {
          totalCount = int.Parse(obj["order_total"].ToString());
        }
        if (obj.Contains("order_info_list"))
        {
          trades = new List<Trade>();
          JsonArray orders = obj["order_info_list"] as JsonArray;
          for (int i = 0; i < orders.Count; i++)
          {
            Trade t = ParseTradeFromJd(nick, orders[i] as JsonObject);
            if (t != null)
            {
              trades.Add(t);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Utility.WriteLine(ex.ToString());
      }
      return trades;
    }
    /// <summary>
    /// Builds one trade from a JD order object, mapping JD fields and states onto the shared Trade
    /// and Order model. Any exception, such as a missing pay_type or a tid too long for long.Parse,
    /// is logged and turns the whole trade into null.
    /// </summary>
    public static Trade ParseTradeFromJd(string nick, JsonObject json)
    {
      try
      {
        Trade t = new Trade();
        t.TradeFrom = "JD";
        // The "JD:" prefix is added only when missing, so the stored seller nick carries it
        // exactly once.
        if (nick.StartsWith("JD:"))
        {
          t.SellerNick = nick;
        }
        else
        {
          t.SellerNick = "JD:" + nick;
        }
        t.Type = "sop";
        t.Tid = GetLongValue(json["order_id"]);
        string paymentTypeDesc = GetStringValue(json["pay_type"]);
        // A pay_type starting with "1-" marks the trade as "cod". Every other trade stays "sop".
        if (paymentTypeDesc.StartsWith("1-"))
        {
          t.Type = "cod";
        }
        string orderStatus = GetStringValue(json["order_state"]);
        switch (orderStatus)
        {
          case "WAIT_SELLER_STOCK_OUT":
          case "WAIT_SELLER_DELIVERY":
            t.Status = "WAIT_SELLER_SEND_GOODS";
            break;
          case "WAIT_GOODS_RECEIVE_CONFIRM":
            t.Status = "WAIT_BUYER_CONFIRM_GOODS";
            break;
          case "FINISHED_L":
            t.Status = "TRADE_FINISHED";
            break;
          case "TRADE_CANCELED":
            t.Status = "TRADE_CLOSED";
            break;
          // A LOCKED order is shown as waiting to ship, and its lines are marked WAIT_SELLER_AGREE
          // further down. Any state not listed is stored unchanged.
          case "LOCKED":
            t.Status = "WAIT_SELLER_SEND_GOODS";
            break;
          default:
            t.Status = orderStatus;
            break;
        }
        string invoice_info = GetStringValue(json["invoice_info"]);
        // Builds InvoiceName as title(content). For example, "发票抬头:个人;发票内容:明细;" becomes "个人(明细)".
        // With no title match, the null name concatenates as empty, so the result is "(明细)".
        if (invoice_info != null && !"不需要开具发票".Equals(invoice_info))
        {
          Regex reg = new Regex(@"发票抬头:(.+?);");
          Match m = reg.Match(invoice_info);
          if (m.Success)
          {
            t.InvoiceName = m.Groups[1].Value;
          }
          reg = new Regex(@"发票内容:(.+?)(;|$)");
          m = reg.Match(invoice_info);
          if (m.Success)
          {
            t.InvoiceName += "(" + m.Groups[1].Value + ")";
          }
        }
        string order_remark = GetStringValue(json["order_remark"]);
        if (!string.IsNullOrEmpty(order_remark))
        {
          t.BuyerMessage = order_remark;
          t.HasBuyerMessage = true;
        }
        t.Created = GetStringValue(json["order_start_time"]);
        // The pay time is taken from the order start time, so Created and PayTime are always equal
        // for JD trades.
        t.PayTime = t.Created;
        t.EndTime = GetStringValue(json["order_end_time"]);
        t.Modified = GetStringValue(json["modified"]);
        string vender_remark = GetStringValue(json["vender_remark"]);
        if (!string.IsNullOrEmpty(vender_remark))
        {
          t.SellerMemo = vender_remark;
        }
        t.BuyerNick = GetStringValue(json["pin"]);
        string waybill = GetStringValue(json["waybill"]);
        string logistics_id = GetStringValue(json["logistics_id"]);
        if (json.Contains("consignee_info"))
        {
          JsonObject consignee = json["consignee_info"] as JsonObject;
          t.ReceiverName = GetStringValue(consignee["fullname"]);
          t.ReceiverPhone = GetStringValue(consignee["telephone"]);
          t.ReceiverMobile = GetStringValue(consignee["mobile"]);
          t.ReceiverState = GetStringValue(consignee["province"]);
          t.ReceiverCity = GetStringValue(consignee["city"]);
          t.ReceiverDistrict = GetStringValue(consignee["county"]);
          t.ReceiverAddress = GetStringValue(consignee["full_address"]);
          // Removes the province+city+county prefix from the full address. For example, state S,
          // city C, district D and full address "SCD Road 5" give " Road 5". If the prefix is not
          // present, the address is left as is.
          if (t.ReceiverAddress != null)
            t.ReceiverAddress = t.ReceiverAddress.Replace(t.ReceiverState + t.ReceiverCity + t.ReceiverDistrict, string.Empty);
        }

        //优惠
        double coupon_price = 0;
        Dictionary<string, double> skuPromDict = new Dictionary<string, double>();
        if (json.Contains("coupon_detail_list"))
        {
          JsonArray coupons = json["coupon_detail_list"] as JsonArray;
          if (coupons.Count > 0)
          {
            t.PromotionDetails = new List<PromotionDetail>();
            for (int i = 0; i < coupons.Count; i++)
            {
              JsonObject obj = coupons.GetObject(i);
              string outerId = GetStringValue(obj["order_id"]);
              // Coupons with no order_id are ignored entirely.
              if (string.IsNullOrEmpty(outerId)) continue;
              PromotionDetail prom = new PromotionDetail();
              prom.Tid = t.Tid;
              // The synthetic id is the tid digits, then "0", then the index. For example, tid 123
              // with index 2 gives 12302. A tid long enough for this to overflow long makes the
              // parse throw, and the trade comes back null.
              prom.Id = long.Parse(t.Tid + "0" + i);
              prom.GiftItemId = GetStringValue(obj["sku_id"]);
              prom.DiscountFee = GetStringValue(obj["coupon_price"]);
              prom.PromotionName = GetStringValue(obj["coupon_type"]);
              if (prom.PromotionName != null)
              {
                string sct = null;
                // coupon_type is split at its first "-" into a type code and the display name.
                // With no "-" (or one at index 0), sct stays null and the name is unchanged.
                int index = prom.PromotionName.IndexOf("-");
                if (index > 0)
                {
                  sct = prom.PromotionName.Substring(0, index);
                  prom.PromotionName = prom.PromotionName.Substring(index + 1);
                }

                // Coupons with these four type codes are kept as promotion details but added to
                // neither discount total.
                if (!"34".Equals(sct) && !"39".Equals(sct) && !"41".Equals(sct) && !"52".Equals(sct))
                {
                  if (string.IsNullOrEmpty(prom.GiftItemId))
                  {
                    coupon_price += Utility.ParseDouble(prom.DiscountFee);
                  }
                  else
                  {
                    // For repeated SKUs, the last coupon's amount replaces earlier ones rather
                    // than adding to them.
                    skuPromDict[prom.GiftItemId] = Utility.ParseDouble(prom.DiscountFee);
                  }
                }
              }
              // Only coupons without a SKU become PromotionDetails. SKU coupons show up only as
              // line discounts.
              if (string.IsNullOrEmpty(prom.GiftItemId))
              {
                t.PromotionDetails.Add(prom);
              }
            }
          }
        }
        //金额
        t.TotalFee = GetStringValue(json["order_total_price"]);
        t.PostFee = GetStringValue(json["freight_price"]);
        // The buyer payment is the seller price plus freight. For example, 95 + 10 gives "105". A
        // missing number parses through Utility.ParseDouble.
        double payment = Utility.ParseDouble(GetStringValue(json["order_seller_price"])) + Utility.ParseDouble(t.PostFee);
        t.Payment = payment.ToString();
        t.DiscountFee = coupon_price.ToString();
        if (json.Contains("item_info_list"))
        {
          t.Orders = new List<Order>();
          JsonArray orders = json["item_info_list"] as JsonArray;
          for (int i = 0; i < orders.Count; i++)
          {
            JsonObject obj = orders.GetObject(i);
            Order o = new Order();
            o.Tid = t.Tid;
            // Line ids use the same tid + "0" + index scheme as coupon ids. The two live in
            // different tables, so equal numbers do not collide.
            o.Oid = long.Parse(t.Tid + "0" + i);
            o.SellerNick = t.SellerNick;
            o.Status = t.Status;
            if (!string.IsNullOrEmpty(logistics_id))
            {
              // A logistics_id that is not numeric makes long.Parse throw, and the whole trade
              // becomes null.
              o.LogisticsCompany = AppCache.GetLogisticsCompanyName(JdUtil.GetLogisticsCode(long.Parse(logistics_id)));
            }
            if (!string.IsNullOrEmpty(waybill))
            {
              o.InvoiceNo = waybill;
            }
            o.SkuId = GetStringValue(obj["sku_id"]);
            string outerSkuId = GetStringValue(obj["outer_sku_id"]);
            if (!string.IsNullOrEmpty(outerSkuId))
            {
              o.OuterSkuId = outerSkuId;
            }
            o.Title = GetStringValue(obj["sku_name"]);
            o.NumIid = GetLongValue(obj["ware_id"]);
            o.Price = GetStringValue(obj["jd_price"]);
            o.Num = GetLongValue(obj["item_total"]);
            string product_no = GetStringValue(obj["product_no"]);
            if (!string.IsNullOrEmpty(product_no))
            {
              o.OuterIid = product_no;
            }
            if ("LOCKED".Equals(orderStatus))
            {
              o.RefundStatus = "WAIT_SELLER_AGREE";
            }
            o.DiscountFee = "0";
            if (!string.IsNullOrEmpty(o.SkuId) && skuPromDict.ContainsKey(o.SkuId))
            {
              o.DiscountFee = skuPromDict[o.SkuId].ToString();
            }
            // The line total is price × quantity minus any SKU coupon. For example, 20 × 3 − 5
            // gives "55". Payment is set to the same value.
            o.TotalFee = (Utility.ParseDouble(o.Price) * o.Num - Utility.ParseDouble(o.DiscountFee)).ToString();
            o.Payment = o.TotalFee;
            // The trade-level discount is spread across lines in proportion to each line's total,
            // rounded to 2 places. For example, 55 / 110 × 8 gives "4". This is skipped when the
            // trade total is not positive, which avoids dividing by zero.
            if (Utility.ParseDouble(t.TotalFee) > 0.0)
            {
              o.PartMjzDiscount = Math.Round((Utility.ParseDouble(o.TotalFee) / Utility.ParseDouble(t.TotalFee) * Utility.ParseDouble(t.DiscountFee)), 2).ToString();
            }
            o.OrderFrom = t.TradeFrom;
            t.Orders.Add(o);
          }
        }
        return t;
      }
      catch (Exception ex)
      {
        Utility.WriteLine(ex.ToString());
        return null;
      }
    }
    /// <summary>
    /// DBNull or null gives 0. Anything else must print as a whole number for long.Parse, so "12.5"
    /// or empty text throws FormatException.
    /// </summary>
    private static long GetLongValue(object val)
    {
      if (val == DBNull.Value || val == null)
      {
        return 0;
      }
      else
      {
        return long.Parse(val.ToString());
      }
    }
    /// <summary>
    /// DBNull or null gives false. bool.Parse accepts only "True" or "False" (case-insensitive,
    /// trimmed), and any other text throws FormatException.
    /// </summary>
    private static Boolean GetBooleanValue(object val)
    {
      if (val == DBNull.Value || val == null)
      {
        return false;
      }
      else
      {
        return bool.Parse(val.ToString());
      }
    }
    /// <summary>
    /// Normalises DBNull and null to null. Every other value is returned through its ToString.
    /// </summary>
    private static string GetStringValue(object val)
    {
      if (val == DBNull.Value || val == null)
      {
        return null;
      }
      else
      {
        return val.ToString();
      }
    }

    /// <summary>
    /// Returns true only if a row with this oid was deleted.
    /// </summary>
    public static bool DeleteOrder(long oid)
    {
      lock (SqliteHelper.locker)
      {
        string strSql = "DELETE FROM TbOrder WHERE oid=?";
        int res = SqliteHelper.ExecuteNonQuery(strSql, oid);
        if (res > 0)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// 保存手工添加的商品行：oid 取本地最大值加一，manual 为真（下载更新时不覆盖它）
    /// </summary>
    public static void AddOrder(long tid, string sellerNick, Order order)
    {
      // Reading MAX(oid)+1 and inserting happen under the same lock, so two calls in this process
      // cannot take the same id. An empty table yields 1. The passed order is modified in place
      // with its new Oid, Tid, SellerNick and Manual flag.
      lock (SqliteHelper.locker)
      {
        order.Oid = Convert.ToInt64(SqliteHelper.ExecuteScalar("SELECT IFNULL(MAX(oid),0)+1 FROM TbOrder"));
        order.Tid = tid;
        order.SellerNick = sellerNick;
        order.Manual = true;
        SqliteHelper.ExecuteNonQuery("INSERT INTO TbOrder(oid,tid,seller_nick,status,title,price,num_iid,num,outer_iid,outer_sku_id,sku_properties_name,total_fee,payment,manual) Values(?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
          order.Oid, tid, sellerNick, order.Status, order.Title, order.Price, order.NumIid, order.Num, order.OuterIid, order.OuterSkuId, order.SkuPropertiesName, order.TotalFee, order.Payment, true);
      }
    }

    /// <summary>
    /// A null memo updates only the flag and keeps the stored memo. An empty string clears it.
    /// Returns true when the tid matched a row.
    /// </summary>
    public static bool SaveMemo(long tid, long sellerFlag, string sellerMemo)
    {
      lock (SqliteHelper.locker)
      {
        int res = 0;
        if (sellerMemo == null)
        {
          string strSql = "UPDATE TbTrade SET seller_flag=? WHERE tid=?";
          res = SqliteHelper.ExecuteNonQuery(strSql, sellerFlag, tid);
        }
        else
        {
          string strSql = "UPDATE TbTrade SET seller_flag=?,seller_memo=? WHERE tid=?";
          res = SqliteHelper.ExecuteNonQuery(strSql, sellerFlag, sellerMemo, tid);
        }
        if (res > 0)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Overwrites the status with the given text. Returns false when no trade has this tid.
    /// </summary>
    public static bool SaveStatus(long tid, string status)
    {
      lock (SqliteHelper.locker)
      {
        string strSql = "UPDATE TbTrade SET status=? WHERE tid=?";
        int res = SqliteHelper.ExecuteNonQuery(strSql, status, tid);
        if (res > 0)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// The values are stored exactly as given, without the DESDecrypt step that SaveTrades applies.
    /// Returns true when the tid matched a row.
    /// </summary>
    public static bool SaveAddress(long tid, string receiverName, string receiverPhone, string receiverMobile, string receiverState, string receiverCity, string receiverDistrict, string receiverAddress, string receiverZip)
    {
      lock (SqliteHelper.locker)
      {
        string strSql = "UPDATE TbTrade SET receiver_name=?,receiver_phone=?,receiver_mobile=?,receiver_state=?,receiver_city=?,receiver_district=?,receiver_address=?,receiver_zip=? WHERE tid=?";
        int res = SqliteHelper.ExecuteNonQuery(strSql, receiverName, receiverPhone, receiverMobile, receiverState, receiverCity, receiverDistrict, receiverAddress, receiverZip, tid);
        if (res > 0)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// 保存交易重量
    /// </summary>
    /// <param name="tradeWeightMap"></param>
    public static void SaveTradeWeight(Dictionary<long, double> tradeWeightMap)
    {
      string strSql = "UPDATE TbTrade SET available_confirm_fee=? WHERE tid=?";
      int res = 0;
      lock (SqliteHelper.locker)
      {
        using (SQLiteConnection connection = SqliteHelper.GetSQLiteConnection())
        {
          try
          {
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = strSql;
            cmd.Connection = connection;
            cmd.Transaction = connection.BeginTransaction();
            foreach (long tid in tradeWeightMap.Keys)
            {
              cmd.Parameters.Clear();
              cmd.Parameters.AddWithValue(string.Empty, tradeWeightMap[tid]);
              cmd.Parameters.AddWithValue(string.Empty, tid);
              cmd.ExecuteNonQuery();
              Utility.WriteLine("modify " + tid + " weight=" + tradeWeightMap[tid]);
            }
            cmd.Transaction.Commit();
          }
          catch (Exception ex)
          {
            Utility.WriteLine(ex.ToString());
          }
          finally
          {
            connection.Close();
          }
        }
      }
    }

    /// <summary>
    /// 运力编码 淘宝：从service_tags中得到[{service_type:"-4",service_tag:"companyCode=QFKD;"}]
    /// </summary>
    /// <param name="serviceTags"></param>
    /// <returns></returns>
    public static string EncodeServiceTags(List<Top.Api.Domain.LogisticsTag> serviceTags)
    {
      if (serviceTags != null)
      {
        foreach (Top.Api.Domain.LogisticsTag tag in serviceTags)
        {
          if (tag.LogisticServiceTagList != null)
          {
            foreach (Top.Api.Domain.LogisticServiceTag subtag in tag.LogisticServiceTagList)
            {
              if ("-4".Equals(subtag.ServiceType)
                || "PARTNER_SELECT".Equals(subtag.ServiceType)
                || "FAST".Equals(subtag.ServiceType))
              {
                Regex reg = new Regex(@"companyCode=(\w+)");
                Match m = reg.Match(subtag.ServiceTag);
                if (m.Success)
                {
                  return m.Groups[1].Value;
                }
                break;
              }
            }
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Inverse of EncodeServiceTags. A non-empty code becomes a one-element list holding one "-4"
    /// sub-tag of the form "companyCode=X;", so encoding it again returns X. Null or empty gives
    /// null.
    /// </summary>
    public static List<Top.Api.Domain.LogisticsTag> DecodeServiceTags(string serviceTags)
    {
      List<Top.Api.Domain.LogisticsTag> tags = null;
      if (!string.IsNullOrEmpty(serviceTags))
      {
        tags = new List<Top.Api.Domain.LogisticsTag>();
        Top.Api.Domain.LogisticsTag tag = new Top.Api.Domain.LogisticsTag();
        tags.Add(tag);
        tag.LogisticServiceTagList = new List<LogisticServiceTag>();
        Top.Api.Domain.LogisticServiceTag subtag = new Top.Api.Domain.LogisticServiceTag();
        tag.LogisticServiceTagList.Add(subtag);
        subtag.ServiceType = "-4";
        subtag.ServiceTag = string.Format("companyCode={0};", serviceTags);
      }
      return tags;
    }
  }
}
