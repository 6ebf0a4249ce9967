-- The site's tables; the start applies this file on every start and existing tables stay.
create table if not exists product (prd_id int, prd_name text, prd_desc text);
create table if not exists quotation (quot_id int, product_id int, quot_dt text, quot_status text, quot_remark text);
create table if not exists industry (id int, indus_name text);
create table if not exists contacts (client_id int, category text, cont_date text, comp text, industry text, street text,
    location text, city text, zip int, state text, firstname text, middlename text, lastname text, clientcontact bigint);
create table if not exists dummybill (sno int, qid int, descr text, qty text, price text);
